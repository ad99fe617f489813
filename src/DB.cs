/*
 * Keeps in PlayerPrefs a network index for each of five ad moments: onLoad, onPause, onGameOver,
 * onLevelClear and onRewardVideo. Start writes the inspector defaults for any key not yet stored,
 * so saved values survive restarts. GET and POST start a request plus a coroutine that splits the
 * reply on commas and stores fields 0 to 4 in those keys. On an error or a short reply, the
 * coroutine falls back to the same defaults. Both outcomes log the name that each stored index
 * maps to in AdNetworks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DB : MonoBehaviour {
	/// <summary>
	/// Field positions in the comma-separated reply; onLoadPlace is left at 0.
	/// </summary>
	int onLoadPlace;
    int onPausePlace = 1;
    int onGameOverPlace = 2;
    int onLevelClearPlace = 3;
    int onRewardVideoPlace = 4;
	public int DefaultLoad = 0;
    public int DefaultPause;
    public int DefaultGameOver;
    public int DefaultLevelClear;
    public int DefaultReward;
    /// <summary>
    /// Looked up by stored index when logging, so each stored value must parse as an int from 0 to
    /// 8.
    /// </summary>
    string[] AdNetworks = { string.Empty, "Admob", "Heyzap Interstitial", "Chartboost Interstitial", "Heyzap Video", "Unity Ads", "Chartboost Reward", "Heyzap Reward", "Leadbolt" };
	// Use this for initialization
	void Start () {
    	if (!keyExists("onLoad"))
        {
            PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
        }
        if (!keyExists("onPause"))
        {
            PlayerPrefs.SetString("onPause", DefaultPause.ToString());
        }
        if (!keyExists("onGameOver"))
        {
            PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
        }
        if (!keyExists("onLevelClear"))
        {
            PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
        }
        if (!keyExists("onRewardVideo"))
        {
            PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
  	
    /// <summary>
    /// Returns the WWW at once, before it completes; the prefs change only later, when
    /// WaitForRequest resumes.
    /// </summary>
    public WWW GET(string url)
    {
        WWW www = new WWW(url);
        StartCoroutine(WaitForRequest(www));
        return www;
    }

    public WWW POST(string url, Dictionary<string, string> post)
    {
        WWWForm form = new WWWForm();
        // Each dictionary entry becomes one form field, and passing the form makes the request a
        // POST.
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);

        StartCoroutine(WaitForRequest(www));
        return www;
    }

    IEnumerator WaitForRequest(WWW www)
    {
        // Suspends the coroutine until the request finishes or fails.
        yield return www;
        // Needs more than onRewardVideoPlace (4) fields, i.e. at least five: "1,2,3,4,5" passes,
        // while "1,2,3,4" falls to the defaults. Extra fields are ignored.
        if (www.error == null && www.text.Split(',').Length > onRewardVideoPlace)
        {
            string[] splitDataString = www.text.Split(',');

            PlayerPrefs.SetString("onLoad", splitDataString[onLoadPlace]);
            PlayerPrefs.SetString("onPause", splitDataString[onPausePlace]);
            PlayerPrefs.SetString("onGameOver", splitDataString[onGameOverPlace]);
            PlayerPrefs.SetString("onLevelClear", splitDataString[onLevelClearPlace]);
            PlayerPrefs.SetString("onRewardVideo", splitDataString[onRewardVideoPlace]);
            Debug.Log("Connection Successful!");
            Debug.Log("Received data = " + www.text);
            // A field that is not numeric makes int.Parse throw, and an index outside 0 to 8
            // throws on lookup; either one ends the coroutine after the prefs above are saved.
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }
        else
        {
        	// Fills only keys that are still missing, so values from an earlier successful fetch
        	// are kept when this fetch fails.
        	if (!keyExists("onLoad"))
            {
                PlayerPrefs.SetString("onLoad", DefaultLoad.ToString());
            }
            if (!keyExists("onPause"))
            {
                PlayerPrefs.SetString("onPause", DefaultPause.ToString());
            }
            if (!keyExists("onGameOver"))
            {
                PlayerPrefs.SetString("onGameOver", DefaultGameOver.ToString());
            }
            if (!keyExists("onLevelClear"))
            {
                PlayerPrefs.SetString("onLevelClear", DefaultLevelClear.ToString());
            }
            if (!keyExists("onRewardVideo"))
            {
                PlayerPrefs.SetString("onRewardVideo", DefaultReward.ToString());
            }
            Debug.Log("Connection Failed!");
            Debug.Log("WWW Error: " + www.error);
            Debug.Log("On Launch = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLoad"))]);
            Debug.Log("On Pause = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onPause"))]);
            Debug.Log("On Game Over = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onGameOver"))]);
            Debug.Log("On Level Clear = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onLevelClear"))]);
            Debug.Log("Reward Video = " + AdNetworks[int.Parse(PlayerPrefs.GetString("onRewardVideo"))]);
        }
    }
    bool keyExists(string keyID)
    {
        return PlayerPrefs.HasKey(keyID);
    }
}
