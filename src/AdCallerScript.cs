/*
 * Loads ads at start and shows one whenever a PlayerPrefs flag asks for it. Setting one of the
 * Load, Pause, GameOver, LevelClear or RewardVideo keys to 1, as displayLaunchAd does for Load,
 * makes Update call showAds. showAds tries the AdMob interstitial, then Unity Ads, then the Heyzap
 * interstitial, then Heyzap video, and stops at the first one that is ready. It then resets all
 * five flags to 0. Each network that shows an ad at once starts loading its next one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdCallerScript : MonoBehaviour {
	public bool launchAd = false;
	public bool displayBanner = false;
	public AdPosition intendedAdPosition;
	/// <summary>
	/// Codes passed to showAds, one for each PlayerPrefs trigger key.
	/// </summary>
	const int launchAdValue = 0;
	const int pauseAdValue = 1;
	const int gameOverAdValue = 2;
	const int levelClearAdValue = 3;
	const int rewardVideoAdValue = 4;
	int numberOfAds = 4;
	
	/// <summary>
	/// Static, so every instance shares these ad objects, and a new request replaces the one made
	/// earlier.
	/// </summary>
	static InterstitialAd interstitial;
	static BannerView bannerView;	
	public void RequestBanner()
  {
    // Create a 320x50 banner at the intended position, in place of an earlier one.
    if (bannerView != null) destroyBanner();
    // The ad unit ID comes from PlayerPrefs, where InitializeSDK stores it.
    bannerView = new BannerView(PlayerPrefs.GetString("AdmobBanner"), AdSize.Banner, intendedAdPosition);
    AdRequest request = new AdRequest.Builder().Build();
    bannerView.LoadAd(request);
  }
	public void RequestInterstitial()
  {
    // Each call replaces the shared interstitial with a new one and starts loading it; showAdmob
    // calls this after showing, so another one is loading.
    interstitial = new InterstitialAd(PlayerPrefs.GetString("AdmobInter"));
    AdRequest request = new AdRequest.Builder().Build();
    interstitial.LoadAd(request);
  }
  public void destroyBanner(){
  	bannerView.Destroy();
  }
	
	 private void initAds()
    {

        Debug.Log("Initializing ADs");
        if (displayBanner)
        {
            RequestBanner();
        }
        RequestInterstitial();
      // Prefetches the default placement of each Heyzap format so that the show methods can find
      // it available later.
      HZInterstitialAd.fetch("default");
      HZVideoAd.fetch("default");
      HZIncentivizedAd.fetch("default");
      if(launchAd){
			// displayLaunchAd only sets the Load flag after the 2-second delay; the following
			// Update then shows the ad.
			Invoke("displayLaunchAd", 2);
		}

    }

    private void resetPrefs()
    {
        PlayerPrefs.SetInt("Load", 0);
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        PlayerPrefs.SetInt("RewardVideo", 0);
    }
    public bool isRewardVideo()
    {
      return false;
    }
	
		bool showChartboost(){
			return false;
    }
		bool showHeyzapInterAd(){
      if (HZInterstitialAd.isAvailable("default"))
    	{
        HZInterstitialAd.show("default");
        HZInterstitialAd.fetch("default");
        return true;
    	}
    	return false;
    }
		bool showHeyzapVideo(){
     	if (HZVideoAd.isAvailable("default"))
      {
        HZVideoAd.show("default");
        HZVideoAd.fetch("default");
        return true;
      }

    	return false;
    }
		bool showAdmob(){
			// Only a loaded interstitial can be shown; returning false lets showAds fall through
			// to the next network.
			if(interstitial.IsLoaded()){
				interstitial.Show();
				RequestInterstitial();
				return true;
			}
			return false;
		}
		bool showUnity(){
			if (UnityEngine.Advertisements.Advertisement.isReady())
      		{
          		UnityEngine.Advertisements.Advertisement.Show();
          		return true;
      		}
      		return false;       
		}
	
	
	// Use this for initialization
	void Start () {
		initAds();
	}
	
	// Update is called once per frame
	void Update () {
		// Because showAds resets all five flags, only the first flag found set in a frame leads to
		// a call; e.g. with Pause and GameOver both at 1, one ad is shown, from the Pause check.
		if (PlayerPrefs.GetInt("Load") == 1)
        {
            showAds(launchAdValue);
        }
        if (PlayerPrefs.GetInt("Pause") == 1)
        {
            showAds(pauseAdValue);
        }
        if (PlayerPrefs.GetInt("GameOver") == 1)
        {
            showAds(gameOverAdValue);
        }
        if (PlayerPrefs.GetInt("LevelClear") == 1)
        {
            showAds(levelClearAdValue);
        }
        if (PlayerPrefs.GetInt("RewardVideo") == 1)
        {
            showAds(rewardVideoAdValue);
        }
	}
	
	void showAds(int adPosition){
		Debug.Log("In show ads");
		string placePref = null;
        switch (adPosition)
        {
            case launchAdValue:
				placePref = "onLoad";
                break;
            case pauseAdValue:
                placePref = "onPause";
                break;
            case gameOverAdValue:
                placePref = "onGameOver";
                break;
            case levelClearAdValue:
            	placePref = "onLevelClear";
                break;
            case rewardVideoAdValue:
                placePref = "onRewardVideo";
                break;
            default:
                Debug.Log("Invalid value from server");
                break;
        }
		Debug.Log("Showing admob ad");
			// Short-circuit order: each show method runs only if every earlier one returned false,
			// so at most one ad is shown per call. The flags are reset whether or not any network
			// had an ad ready.
			if (!showAdmob() && !showUnity() && !showHeyzapInterAd() && !showHeyzapVideo())
        	{
        	}
        	resetPrefs();
	}
	
	public void displayLaunchAd(){
		if(launchAd){
			PlayerPrefs.SetInt("Load", 1);
			Debug.Log("Calling the launch ad");
		}
	}
	void OnGUI(){
	
	}
}
