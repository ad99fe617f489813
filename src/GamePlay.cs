/*
 * Runs the in-level HUD for a first-person scene. Start resets score and health and applies the
 * stored music and sound settings. Each OnGUI pass then draws one of three screens, chosen from
 * the static isPause and playerHealth: the playing HUD, the pause dialog or the game-over screen.
 * Pausing disables the FPS controller, its input and the gun, and the resume and restart buttons
 * enable them again. Public static flags such as score, playerHealth, isPause and isHideCrossOver
 * can be read or set from any other class.
 */
using UnityEngine;
using System.Collections;

public class GamePlay : MonoBehaviour {

	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public GUISkin guiSkin;
	public Texture texPause;
	public Texture clockBG;
	public Texture texScore;
	public Texture texBest;
	public Texture clockFG;
	public bool paused;
	public Texture texBG;
	public Texture levelFail;
	public AudioSource music;
	public Texture gamePause;
	
	public Texture texLevel1;
	public static bool  isSnipper = false;

	
	/// <summary>
	/// Set to 0 in Start and compared with the stored "bestScore" when health reaches zero.
	/// </summary>
	public static int score ;
	private int bestScore ;
	/// <summary>
	/// Full health is 1000. DrawHealthBar scales the bar by playerHealth/1000, and any value at or
	/// below 0 switches OnGUI to the game-over screen.
	/// </summary>
	public static float playerHealth = 1000;
	private int timeReload ;
	
	public static bool isPause;
	public static  bool isGameOver = true;
	public bool  isDeathAds;
	private bool isZombieHit;
	
	public static bool isReadarShow;
	public static  bool isTextureFireZoom;
	private float clockFGMaxWidth ;
	/// <summary>
	/// Starts at 100 so that at full health 100/100 gives the same ratio of 1 as 1000/1000.
	/// </summary>
	private float currentHealth ;
	public bool isPauseAds = true;
	private float btnHealthX ;
	private float btnHealthY ;
	private float btnHealthWidth ;
	private float btnHealthHeight ;
	private float newBarWidth ;
	public FPSController fpsController ;
	public FPSInputController fpsInputController ;
	public GunHanddle gunHandle ;
	public static  bool  isHideCrossOver;
	private GunHanddle gunHanddle;
	public static bool isRedarShowing ;
	private float clockBGWidth ;
	
	
	public enimieslength elength;
	public bool tex ;
	
	/// <summary>
	/// Makes sure the low-health sound plays only once per scene load.
	/// </summary>
	private bool PlayerSound = true ;
	/// <summary>
	/// Screen size is cached once in Start, but some rectangles still read Screen.width and
	/// Screen.height directly.
	/// </summary>
	private float SW;
	private float SH;
	void Update ()
	{
		if (isPause == true)
		{

		}
	}

	void Start () {
		 
		SW = Screen.width;
		SH = Screen.height;
		tex = false ;
		Time.timeScale = 1 ; 

		isZombieHit = false;
		PlayerPrefs.SetInt("Pause",0) ;
		PlayerPrefs.SetInt("GameOver" ,0);

		// Any value other than "False", including a key that was never stored, counts as on and is
		// written back as "True".
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			music.enabled = false;
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			music.enabled = true;
			PlayerPrefs.Save();
		}
		
		
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			AudioListener.volume = 0;
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
			PlayerPrefs.Save();
		}
		
		score = 0;
		playerHealth = 1000;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		// For a 1920x1080 screen the bar area is 637.44 wide and 46.44 high, and its x position is
		// taken from the height: 0.12*1080 = 129.6.
		btnHealthWidth = SW * 0.332f ;
		btnHealthHeight =  SH * 0.043f;

		btnHealthX = SH * 0.12f ;
		btnHealthY = SH * 0.048f;

		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			AudioListener.volume = 0;
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			AudioListener.volume = 1;
		}
		isPause= false;
		
	}
	 
	
	 
	 
	void OnGUI(){
		// tex schedules delay after 0.5 seconds, and delay clears tex again.
		if(tex)  
		{
			Debug.Log("tex1");
			Invoke("delay" , 0.5f);
		}
		 
		// Both radar flags are cleared on every pass, and DrawPauseDialog sets isRedarShowing back
		// to true while paused.
		isRedarShowing = false;
		isReadarShow = false;
		GUI.skin = guiSkin;
		 
		if(isPause == false  && playerHealth >0)
		{
			GUI.depth = 0;
			DrawGamePlayGUI();
		}
		 
		if( isPause && playerHealth>0)
		{
			DrawPauseDialog();
		}
		 
		if( playerHealth<=0)   
		{
		 
			Screen.showCursor = true;
			Debug.Log("Game Over");
			fpsInputController.enabled = false;
		
			// isDeathAds makes the "GameOver" preference get written once per death rather than on
			// every GUI pass.
			if(isDeathAds == false)
			{
			 
				PlayerPrefs.SetInt("GameOver" ,1);
				isDeathAds = true;
				
			}
			
		print("Player Health Down");
		 
		// Because the test is >=, a score equal to the stored best is written again.
		if( score >=PlayerPrefs.GetInt("bestScore"))
		{
			bestScore = score;
			PlayerPrefs.SetInt("bestScore",bestScore);
			PlayerPrefs.Save();
		}	
		
		 
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), levelFail);
			
		// customStyles[6] loads scene index 0 and customStyles[5] reloads the current scene.
		if (GUI.Button( new Rect(SW * 0.394f      ,SH * 0.58f,SW * 0.18f ,SH * 0.08f), string.Empty , guiSkin.customStyles[6]))
		{
			 
			Time.timeScale = 1;
			isPause = false;
			Application.LoadLevel(0);
				
		}
		
		if (GUI.Button( new Rect((Screen.width * 0.394f)      ,(Screen.height * 0.35f),(Screen.width * 0.18f) ,(Screen.height * 0.08f)), string.Empty , guiSkin.customStyles[5]))
		{
			Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
			fpsController.enabled = true ;
			fpsInputController.enabled = true;
			gunHandle.enabled = true;
			isHideCrossOver = false;

		}
		
		}
		
		// Runs on every pass but returns early when paused or dead.
		DrawHealthBar();
		 
	}
	void DrawHealthBar()
	{
		
		
		// Health Bar
		if(isPause || playerHealth <= 0)
		{
			return;
		}
		if(playerHealth <=1000 && playerHealth>=0 )  
		{
			// When health drops below 180, zombieAttack1 plays once at volume scale 2.
			if(playerHealth <180 && PlayerSound)
			{
				audio.PlayOneShot(zombieAttack1 , 2F);
				PlayerSound = false;
			}

			clockBGWidth =  ( Screen.width * 0.292f)/10;
			if( playerHealth > 0)
			{
				// Worked example with a bar width of 637.44: at full health the bar is
				// 1*637.44/1.5 = 424.96, and at health 500 it is 0.5*637.44/1.5 = 212.48.
				if(playerHealth == 1000)
				{
					newBarWidth = currentHealth/100 * btnHealthWidth/1.5f;
					clockBGWidth = newBarWidth;
				}
				else
				{
					currentHealth = playerHealth;
					newBarWidth = currentHealth/1000 * btnHealthWidth/1.5f;   
				}
					
			}
			
		}
		 
		// The fill is drawn first and the clockBG frame second, so the frame sits on top of the
		// fill.
		GUI.DrawTexture(new Rect(SW * 0.1f, (SH * 0.065f + SH * 0.029f * 0.6f), newBarWidth,btnHealthHeight - (btnHealthHeight*1.6f)), clockFG);
		GUI.DrawTexture(new Rect(btnHealthX, btnHealthY,(Screen.width * 0.25f), btnHealthHeight), clockBG);
		
	}

	
	/// <summary>
	/// Runs on every OnGUI pass while paused. It sets timeScale to 0 to freeze time-scaled motion
	/// and sizes the slider styles to match the health bar.
	/// </summary>
	void  DrawPauseDialog () {
		isPause = true;
		Screen.showCursor = true;
		Screen.lockCursor = false;
		isHideCrossOver = false;
		isReadarShow = false;
		 
		guiSkin.horizontalSlider.fixedWidth = (Screen.width * 0.3f)/50;
		 
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight; 
		 
		Time.timeScale = 0;
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), gamePause);

	
		if(!isPause)
		{
			Time.timeScale = 1;
		}
		
		isRedarShowing = true;	
		// Resume turns back on the controller, input and gun that DrawGamePlayGUI disabled when
		// the game was paused.
		if (GUI.Button( new Rect(Screen.width * 0.18f ,Screen.height * 0.58f,Screen.width * 0.18f ,Screen.height * 0.08f), string.Empty , guiSkin.customStyles[4]))
		{
			AudioListener.volume = 1;
			isPause = false;
			Screen.showCursor = false; 
			Time.timeScale = 1;
			fpsController.enabled = true ;
			fpsInputController.enabled = true;
			gunHandle.enabled = true;
			isHideCrossOver = false;
			
		}
		
		if (GUI.Button( new Rect((SW * 0.394f)      ,(SH * 0.58f),(SW * 0.18f) ,(SH * 0.08f)), string.Empty , guiSkin.customStyles[5]))
		{
			
			AudioListener.volume = 1;
			Time.timeScale = 1;
			
			
				
				isPause = false;
				print("Restart");
				Application.LoadLevel(Application.loadedLevel);
				fpsController.enabled = true ;
				fpsInputController.enabled = true;
				gunHandle.enabled = true;
				isHideCrossOver = false;
				
				
			
		}

		// Returns to scene index 0 and restores normal time first, so that scene does not open
		// frozen.
		if (GUI.Button( new Rect((Screen.width * 0.6f)      ,(Screen.height * 0.58f),(Screen.width * 0.18f) ,(Screen.height * 0.08f)), string.Empty , guiSkin.customStyles[6]))
		{
			 
			isHideCrossOver = false;
			Time.timeScale = 1;
			Application.LoadLevel(0);

		}
		 
		
		
	}
	
	
	void DrawGamePlayGUI()
	{
		
		
		// Score and best-score labels appear only in scene index 4.
		if(Application.loadedLevel == 4)
		{
			GUI.Label( new Rect((SH*0.027f),(SH*0.16f),(SH * 0.2f) ,(SH * 0.2f)), "Score : " +score, guiSkin.customStyles[1]);
			GUI.Label( new Rect(SH*0.027f,SH*0.21f,(SH * 0.2f) ,(SH * 0.2f)), "Best   : " +PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[1]);
		}
		
		// The pause button or Escape pauses the game. The return skips the slider on this pass,
		// and the next OnGUI pass shows the pause dialog.
		if ( GUI.Button( new Rect((SW*0.025f) ,(SH*0.0389f) ,SW*0.24f,SH*0.15f), texPause,guiSkin.customStyles[0]) || Input.GetKeyDown(KeyCode.Escape) )
		{
			isPause = true;
			fpsController.enabled = false ;
			fpsInputController.enabled = false;
			gunHandle.enabled = false;
			isHideCrossOver = true;
			// Start resets "Pause" to 0 whenever a scene loads.
			PlayerPrefs.SetInt("Pause" , 1) ;
			Screen.showCursor = true;
			Screen.lockCursor = false;

			return;
	
		}

		
		if( FPSInputController.slider)
		{
			Debug.Log("Slider True Ho Chuka hai");
			// The slider runs from 3 at the top to 0 at the bottom and writes straight into
			// Gun.SliderValue.
			Gun.SliderValue = GUI.VerticalSlider(new Rect(Screen.width * 0.025f ,Screen.height * 0.40f ,Screen.width * 0.1f,Screen.height * 0.45f), Gun.SliderValue, 3, 0);
			
		}
		
	}
	
	
	 
	
		 
	IEnumerator Load() {
	
	   yield return new WaitForSeconds(0 );
	   
	}
	 
	private void loadResources()
	{
	}

	/// <summary>
	/// Called through Invoke by its name string, so renaming the method breaks that call silently.
	/// </summary>
	void delay()
	{
		tex = false;
	}
}
