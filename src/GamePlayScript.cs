/*
 * Runs one level's on-screen layer: the HUD, the countdown, the pause, quit, mission-fail and
 * level-clear windows, and the settings and progress kept in PlayerPrefs. Start works out every
 * rectangle once from the screen size, each texture's pixel size and the inspector multipliers,
 * and later frames reuse those fields. Update counts time down, turns the Escape key into pause
 * and quit states, and sets the fail flags when health or time runs out. OnGUI reads the flags
 * isPauseDialogue, isQuit, isGameOver and isLevelClear, in that order, to draw exactly one window
 * or else the HUD. It also writes sound, sensitivity, music, ammo, cash and unlock values to
 * PlayerPrefs.
 */
using UnityEngine;


/// <summary>
/// PlayerHealth is treated here as a 0 to 1000 scale: 400 or less starts the low-health alert,
/// health packs cap it at 1000, and healthBarWidthFor maps it to a fraction of the bar.
/// </summary>
public class GamePlayScript : MonoBehaviour {
	public GUISkin pauseMenuSkin;
	public int PlayerHealth;
	public Texture playerHealthBar;
	public Texture playerHealthBackground;
	public Texture pauseButton;
	public Texture timeTexture;
	public Texture HealthPacks;
	public Texture QuitBackground;
	public Texture QuitYes;
	public Texture QuitNo;
	public Texture MissionFail;
	public Texture LevelClear;
	public Texture PauseBackground;
	public Texture SoundTex;
	public Texture SensitivityTex;
	public Texture MusicTex;
	public Texture OnTex;
	public Texture OffTex;
	public Texture LowTex;
	public Texture MedTex;
	public Texture HighTex;
	public Texture selectedTex;
	public Texture ObjectiveTex;
	public Texture ResumeTex;
	public Texture AmmoTex;
	/// <summary>
	/// Every size multiplier is applied to both a screen dimension and a texture's pixel size, so
	/// it acts as a fraction per texel rather than a plain fraction of the screen.
	/// </summary>
	public float pauseTexWidthMul;
	public float pauseTexHeightMul;
	private float pauseTexWidth;
	private float pauseTexHeight;
	private float pauseTexWidthPos;
	private float pauseTexHeightPos;
	public float pauseElementsWidthMul;
	public float pauseElementsHeightMul;
	public float leftPositionOffset;
	public float topPositionOffset;
	public float pauseButtonWidthFactor;
	public float pauseButtonHeightFactor;
	public float timerWidthFactor;
	public float healthBGWidthFactor;
	public float healthBarWidthFactor;
	public float healthBarHeightFactor;
	public float pauseTimeWidthSpacing;
	public float timerHealthSpacing;
	public float healthBarSpacing;
	public float objectiveTexWidthMul;
	public float objectiveTexHeightMul;
	public float resumeTexWidthMul;
	public float resumeTexHeightMul;
	private float pauseStartWidthPosition;
	private float pauseStartHeightPosition;
	private float pauseButtonWidth;
	private float pauseButtonHeight;
	private float timerWidth;
	private float timerHeight;
	private float healthBGWidth;
	private float healthBGHeight;
	private float healthBarWidth;
	private float healthBarHeight;
	private float leftTimerOffset;
	private float leftHealthBGOffset;
	private float leftHealthBarOffset;
	private float topHealthBarOffset;
	private float soundTexWidth;
	private float soundTexHeight;
	private float soundTexWidthPos;
	private float soundTexHeightPos;
	private float sensitivityTexWidth;
	private float sensitivityTexHeight;
	private float sensitivityTexWidthPos;
	private float sensitivityTexHeightPos;
	private float musicTexWidth;
	private float musicTexHeight;
	private float musicTexWidthPos;
	private float musicTexHeightPos;
	private float pauseOptionsHeightPos;
	private float soundOptionOneWidthPos;
	private float soundOptionTwoWidthPos;
	private float sensitivityOptionOneWidthPos;
	private float sensitivityOptionTwoWidthPos;
	private float sensitivityOptionThreeWidthPos;
	private float musicOptionOneWidthPos;
	private float musicOptionTwoWidthPos;
	private float onTexWidth;
	private float onTexHeight;
	private float offTexWidth;
	private float offTexHeight;
	private float lowTexWidth;
	private float medTexWidth;
	private float highTexWidth;
	private float objectiveWidthPos;
	private float objectiveHeightPos;
	private float objectiveWidth;
	private float objectiveHeight;
	private float resumeTexWidthPos;
	private float resumeTexHeightPos;
	private float resumeTexWidth;
	private float resumeTexHeight;
	private float quitYesTexWidth;
	private float quitYesTexHeight;
	private float quitYesTexWidthPos;
	private float quitYesTexHeightPos;
	private float quitNoTexWidth;
	private float quitNoTexHeight;
	private float quitNoTexWidthPos;
	private float healthPackWidth;
	private float healthPackHeight;
	private float healthPackWidthPos;
	private float healthPackHeightPos;
	private float healthIndicatorWidthPos;
	private float healthIndicatorHeightPos;
	private float TimerIndicatorWidthPos;
	private float TimerIndicatorHeightPos;
	private float reloadTexWidthPos;
	private float reloadTexHeightPos;
	private float reloadTexWidth;
	private float reloadTexHeight;
	public bool isPause;
	public bool isPauseDialogue;
	public bool isQuit;
	public bool isGameOver;
	/// <summary>
	/// Seconds left in the level; the default of 300 shows as 5:00 once Update has padded it.
	/// </summary>
	public float LevelTimer=300;
	public AudioClip getReady;
	public AudioClip backgroundMusic;
	private string timeString;
	private GameObject cameraShifter;
	private bool alreadyPlayed;
	public bool isLevelClear;
	private float zoomvalue;
	private Gun gun;
	/// <summary>
	/// Health added by one pack, capped at 1000: for example, 500 becomes 833, while 800 becomes
	/// 1000 and the surplus 133 is lost.
	/// </summary>
	private int healthPackHealth=333;
	private bool useHealthPack;
	private bool displayHealth;
	private GameObject FirstPerson;
	/// <summary>
	/// Makes the GameOver and LevelClear writes happen once per scene load, even though OnGUI runs
	/// many times a frame.
	/// </summary>
	bool ADFlag;

	/// <summary>
	/// Shared by the fail counter in Update and the clear counter in OnGUI, so at most one of
	/// LevelsFailedMax and LevelsClearedMax goes up per scene load.
	/// </summary>
	private bool onceOnly;
	/// <summary>
	/// True when no Blinking call is pending, so the no-ammo alert schedules only one Invoke at a
	/// time.
	/// </summary>
	private bool blinking;
	/// <summary>
	/// Flipped by Blinking; the NO AMMO label is drawn only while this is false.
	/// </summary>
	private bool blink;


	void RequestInterstitial()
	{
	}
	
	// Use this for initialization
	void Start () {
		
		// Resets the head-shot tally at the start of each level.
		PlayerPrefs.SetInt ("AllheadShots", 0);
		RequestInterstitial ();



		// OnGUI reads gun on every call (Clip, AmmoPack, Zooming), so the scene must contain a
		// Gun.
		gun = (Gun)FindObjectOfType(typeof(Gun));
		FirstPerson = GameObject.Find ("Player");
		//Positioning the game objects along the screen
		pauseStartWidthPosition = Screen.width * leftPositionOffset;
		pauseStartHeightPosition = Screen.height * topPositionOffset;
		pauseButtonWidth = pauseButton.width * Screen.width * pauseButtonWidthFactor;
		pauseButtonHeight = pauseButton.height * Screen.height * pauseButtonHeightFactor;
		leftTimerOffset = (pauseStartWidthPosition + pauseButtonWidth) * pauseTimeWidthSpacing;
		timerWidth = timeTexture.width * Screen.width * timerWidthFactor;
		// The timer, health background and health bar all borrow pauseButtonHeightFactor, so the
		// top row shares one vertical scale.
		timerHeight = timeTexture.height * Screen.height  * pauseButtonHeightFactor;
		leftHealthBGOffset = (leftTimerOffset + timerWidth) * timerHealthSpacing;
		healthBGWidth = playerHealthBackground.width * Screen.width * healthBGWidthFactor;
		healthBGHeight = playerHealthBackground.height * Screen.height * pauseButtonHeightFactor;
		leftHealthBarOffset = (leftHealthBGOffset + healthBGWidth) * healthBarSpacing;
		// The bar is placed below the background's top by the same chained multiply. Its width is
		// not fixed here; healthBarWidthFor works it out on each draw from current health.
		topHealthBarOffset = (pauseStartHeightPosition + healthBGHeight) * healthBarHeightFactor;
		healthBarHeight = playerHealthBar.height * Screen.height * pauseButtonHeightFactor;

		// Popup caps
		pauseTexWidth = Screen.width * pauseTexWidthMul * PauseBackground.width;
		pauseTexHeight = Screen.height * pauseTexHeightMul * PauseBackground.height;
		pauseTexWidthPos = Screen.width * 0.5f - pauseTexWidth / 2f; 
		pauseTexHeightPos = Screen.height * 0.5f - pauseTexHeight / 2f;
		soundTexWidth = Screen.width * pauseElementsWidthMul * SoundTex.width;
		soundTexHeight = Screen.height * pauseElementsHeightMul * SoundTex.height;
		// The three option labels sit a quarter of the way down the panel. Sound is centred at 10%
		// across, sensitivity at 50%, and music has its right edge at 90%.
		soundTexWidthPos = pauseTexWidthPos + pauseTexWidth / 10f- soundTexWidth / 2f;
		soundTexHeightPos = pauseTexHeightPos + pauseTexHeight / 4f;
		sensitivityTexWidth = Screen.width * pauseElementsWidthMul * SensitivityTex.width;
		sensitivityTexHeight = Screen.height * pauseElementsHeightMul * SensitivityTex.height;
		sensitivityTexWidthPos = pauseTexWidthPos + pauseTexWidth / 2f - sensitivityTexWidth / 2f;
		sensitivityTexHeightPos = pauseTexHeightPos + pauseTexHeight / 4f;
		musicTexWidth = Screen.width * pauseElementsWidthMul * MusicTex.width;
		musicTexHeight = Screen.height * pauseElementsHeightMul * MusicTex.height;
		musicTexWidthPos = pauseTexWidthPos + pauseTexWidth * .9f- musicTexWidth;
		musicTexHeightPos = pauseTexHeightPos + pauseTexHeight / 4f;

		// Widths and Heights of UI elements
		onTexWidth = Screen.width * OnTex.width * pauseElementsWidthMul;
		onTexHeight = Screen.height * OnTex.height * pauseElementsHeightMul;
		offTexWidth = Screen.width * OffTex.width * pauseElementsWidthMul;
		offTexHeight = Screen.height * OffTex.height * pauseElementsHeightMul;
		lowTexWidth = Screen.width * LowTex.width * pauseElementsWidthMul;
		medTexWidth = Screen.width * MedTex.width * pauseElementsWidthMul;
		highTexWidth = Screen.width * HighTex.width * pauseElementsWidthMul;
		// The row of option buttons starts one and a half sound-label heights below the labels'
		// top.
		pauseOptionsHeightPos = soundTexHeightPos + soundTexHeight * 1.5f;
		soundOptionOneWidthPos = soundTexWidthPos + onTexWidth / 3;
		soundOptionTwoWidthPos = soundOptionOneWidthPos + soundTexWidth - offTexWidth;
		sensitivityOptionOneWidthPos = sensitivityTexWidthPos + lowTexWidth / 3;
		// Low, Medium and High step right by 1.5 times the width of the button before them.
		sensitivityOptionTwoWidthPos = sensitivityOptionOneWidthPos + lowTexWidth * 1.5f;
		sensitivityOptionThreeWidthPos = sensitivityOptionTwoWidthPos + medTexWidth * 1.5f;
		musicOptionOneWidthPos = musicTexWidthPos + onTexWidth / 3;
		musicOptionTwoWidthPos = musicOptionOneWidthPos + offTexWidth * 1.5f;

		// Objective
		objectiveWidth = Screen.width * ObjectiveTex.width * objectiveTexWidthMul;
		objectiveHeight = Screen.height * ObjectiveTex.height * objectiveTexHeightMul;
		// The objective image sits two thirds of the way down the panel, indented by 5% of its
		// width.
		objectiveHeightPos = pauseTexHeightPos + 2f * pauseTexHeight / 3f;
		objectiveWidthPos = pauseTexWidthPos + pauseTexWidth / 20f;
	
		//Resume button
		resumeTexWidth = Screen.width * ResumeTex.width * resumeTexWidthMul;
		resumeTexHeight = Screen.height * ResumeTex.height * resumeTexHeightMul;
		// The resume button is centred at 80% across and 90% down the panel.
		resumeTexWidthPos = pauseTexWidthPos + 4f * pauseTexWidth / 5f - resumeTexWidth / 2f;
		resumeTexHeightPos = pauseTexHeightPos + 9f * pauseTexHeight / 10f - resumeTexHeight / 2f;
	
		//Buttons for quit scenario
		quitYesTexWidth = Screen.width * QuitYes.width * pauseElementsWidthMul;
		quitYesTexHeight = Screen.height * QuitYes.height * pauseElementsHeightMul;
		// Yes is centred at 80% across and 80% down. No (quitNoTexWidthPos) starts 10% in and
		// reuses Yes's vertical position in OnGUI, so both share one row.
		quitYesTexWidthPos = pauseTexWidthPos + 4f * pauseTexWidth / 5f - quitYesTexWidth / 2f;
		quitYesTexHeightPos = pauseTexHeightPos + 4f * pauseTexHeight / 5f - quitYesTexHeight / 2f;
		quitNoTexWidth = Screen.width * QuitNo.width * pauseElementsWidthMul;
		quitNoTexHeight = Screen.height * QuitNo.height * pauseElementsHeightMul;
		quitNoTexWidthPos = pauseTexWidthPos + pauseTexWidth / 10f;
	
		//Health Pack button
		healthPackWidth = Screen.width * HealthPacks.width * pauseElementsWidthMul;
		healthPackHeight = Screen.height * HealthPacks.height * pauseElementsHeightMul;
		// The health pack sits under the pause button, at the same left edge and 1.5 pause-button
		// heights below its top.
		healthPackWidthPos = Screen.width * leftPositionOffset;
		healthPackHeightPos = pauseStartHeightPosition + pauseButtonHeight * 1.5f;
		// The pack count label is anchored at 78% across and 22% down the pack icon.
		healthIndicatorWidthPos = healthPackWidthPos + healthPackWidth * .78f ;
		healthIndicatorHeightPos = healthPackHeightPos + healthPackHeight * 0.22f;
		TimerIndicatorWidthPos = leftTimerOffset + timerWidth * 0.6f;
		// The time text is anchored at 60% across and halfway down the timer texture.
		TimerIndicatorHeightPos = pauseStartHeightPosition + timerHeight * 0.5f;
	
	// Reload button
		reloadTexWidth = Screen.width * pauseElementsWidthMul * AmmoTex.width;
		reloadTexHeight = Screen.height * pauseElementsHeightMul * AmmoTex.height;
		// The ammo panel is flush with the right edge of the screen.
		reloadTexWidthPos = Screen.width - reloadTexWidth;
	
	// Scaling the slider thumb and the font sizes according to the screen resolution 
		pauseMenuSkin.verticalSliderThumb.fixedWidth = Screen.width * (0.001f) * 73 / 2;
		pauseMenuSkin.verticalSliderThumb.fixedHeight = Screen.width * (0.0017f) * 31 /2;
		pauseMenuSkin.customStyles [0].fontSize = Mathf.FloorToInt (Screen.width * 0.001f * 25);
		pauseMenuSkin.customStyles [4].fontSize = Mathf.FloorToInt (Screen.width * 0.001f * 30);

		// To convert level time in form of float to minute and second format 
		timeString=(Mathf.FloorToInt(LevelTimer)/60).ToString()+":"+(Mathf.FloorToInt(LevelTimer)%60).ToString();

		//Sound for start of the game (will play only once)
		cameraShifter = GameObject.Find ("CameraShifter");

		// PlayerPrefs.GetInt returns 0 for a missing key, so music counts as off until it has been
		// set to 1. Any other nonzero value plays the get-ready clip.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			cameraShifter.audio.Pause();
		} else {
			cameraShifter.audio.clip = getReady;
			cameraShifter.audio.Play();
		}

		// Lets the first no-ammo frame schedule a blink.
		blinking = true;

		onceOnly = false;


	}
	
	// Update is called once per frame
	void Update () {
		//Background Music will play when the player moves from the start position 
		if (!alreadyPlayed && FPSInputController.attack && PlayerPrefs.GetInt("Music" )==1){
			// Switches the CameraShifter source to the looping track. This happens only once per
			// scene (alreadyPlayed), on the first frame FPSInputController.attack is true while
			// Music is 1.
			cameraShifter.audio.clip = backgroundMusic;
			cameraShifter.audio.Play();
			cameraShifter.audio.loop=true;
			alreadyPlayed=true;
		}


		//if there is objective timer, game will count down on Update function
		if(!isPause)
		{
			// The countdown advances only while unpaused, so all pause, quit and fail states
			// freeze it.
			Screen.showCursor = false;
			LevelTimer-=Time.deltaTime;

			// Pads seconds below 10 with a zero: 125.4 has a remainder of 5.4, so it shows "2:05",
			// while 130 shows "2:10".
			if (LevelTimer % 60 < 10)
				timeString = (Mathf.FloorToInt (LevelTimer) / 60).ToString () + ":0" + (Mathf.FloorToInt (LevelTimer) % 60).ToString ();
			else
				timeString=(Mathf.FloorToInt(LevelTimer)/60).ToString()+":"+(Mathf.FloorToInt(LevelTimer)%60).ToString();
		}


		// if the health goes below 40 percent, the breathing sound plays and the health pack button blinks 
		if (PlayerHealth <= 400) 
		{
			// This is set again on every frame health stays at 400 or less. The pack button in
			// OnGUI clears it, but it comes back on the next frame unless health has risen above
			// 400. The breathing call and the blink toggle also repeat every such frame.
			useHealthPack = true;
			cameraShifter.GetComponent<HeadShot>().BreathingSound();
			displayButton();
		}

		// player can pause the game  by pressing ESC button
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			Screen.showCursor = true;
			Screen.lockCursor = false;

			if (!isPause && !isQuit) {

				isPause = true;
				isPauseDialogue = true;

			} 
			else if (isPause && !isQuit) {

				isQuit = true;

			} 
			else if (isPause && isQuit) {

				isQuit = false;
			}
		}

		// If the player runs out of the health or time limit has been reached, the player will see mission fail window 
		if(PlayerHealth <= 0 || LevelTimer <= 0)
		{

			isPause = true;
			isGameOver = true;
			Screen.showCursor = true;
			Screen.lockCursor = false;

			if (!onceOnly) {
				PlayerPrefs.SetInt("LevelsFailedMax", PlayerPrefs.GetInt("LevelsFailedMax") + 1);
				onceOnly = true;
			}
		}

	}

	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event. Any one-shot side effect here
	/// therefore needs a guard flag or an event-type check.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = pauseMenuSkin;
		GUI.depth = 0;

		// Display Pause Menu with the options such as sound, sensitivity and Music
		if (isPauseDialogue && !isQuit) 
		{
			
			GUI.DrawTexture (new Rect(pauseTexWidthPos, pauseTexHeightPos, pauseTexWidth, pauseTexHeight), PauseBackground);
			GUI.DrawTexture(new Rect(soundTexWidthPos, soundTexHeightPos, soundTexWidth, soundTexHeight), SoundTex);			
			GUI.DrawTexture(new Rect(sensitivityTexWidthPos, sensitivityTexHeightPos, sensitivityTexWidth, sensitivityTexHeight), SensitivityTex);			
			GUI.DrawTexture(new Rect(musicTexWidthPos, musicTexHeightPos, musicTexWidth, musicTexHeight), MusicTex);		
			GUI.DrawTexture(new Rect(objectiveWidthPos, objectiveHeightPos, objectiveWidth, objectiveHeight), ObjectiveTex);
		
			// The button has empty content, so customStyles[1] supplies its look. Clearing both
			// flags closes the menu and restarts the countdown in Update.
			if (GUI.Button (new Rect (resumeTexWidthPos, resumeTexHeightPos, resumeTexWidth, resumeTexHeight), string.Empty, pauseMenuSkin.customStyles [1])) {
			
				isPause = false;
				isPauseDialogue = false;
			}
			
			// Display sound options for ON or OFF
			if (PlayerPrefs.GetInt ("Sound") == 1) 
			{
					
				GUI.DrawTexture (new Rect(soundTexWidthPos, pauseOptionsHeightPos - onTexHeight *0.33f, onTexWidth * 1.8f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (soundOptionOneWidthPos, pauseOptionsHeightPos ,onTexWidth, onTexHeight), OnTex, pauseMenuSkin.customStyles [0]);
				if (GUI.Button (new Rect (soundOptionTwoWidthPos, pauseOptionsHeightPos, offTexWidth, offTexHeight), OffTex, pauseMenuSkin.customStyles [0])) {


					// The HeadShot component is told first, and then the choice is saved as 0.
					cameraShifter.GetComponent<HeadShot>().soundStatus(false);
					
					PlayerPrefs.SetInt("Sound", 0);
				}
					
			} 
			else 
			{

				if (GUI.Button (new Rect (soundOptionOneWidthPos, pauseOptionsHeightPos ,onTexWidth, onTexHeight), OnTex, pauseMenuSkin.customStyles [0])) {

					cameraShifter.GetComponent<HeadShot>().soundStatus(true);

					PlayerPrefs.SetInt("Sound", 1);

				}
				
				// In the Off state the highlight moves two On-widths right of the sound label's
				// left edge, over the Off button.
				GUI.DrawTexture (new Rect(soundTexWidthPos + onTexWidth * 2f, pauseOptionsHeightPos - onTexHeight * 0.33f, offTexWidth * 1.8f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (soundOptionTwoWidthPos, pauseOptionsHeightPos, offTexWidth, offTexHeight), OffTex, pauseMenuSkin.customStyles [0]);
					
			}
			
			// Display sensitivity options for LOW MEDIUM or HIGH
			switch(PlayerPrefs.GetInt ("Sensitivity"))
			{
				
			case 0 : 
				
				GUI.DrawTexture (new Rect(sensitivityTexWidthPos, pauseOptionsHeightPos - onTexHeight *0.33f, lowTexWidth *1.5f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (sensitivityOptionOneWidthPos, pauseOptionsHeightPos , lowTexWidth, offTexHeight), LowTex, pauseMenuSkin.customStyles [0]);
				
				if (GUI.Button (new Rect (sensitivityOptionTwoWidthPos, pauseOptionsHeightPos, medTexWidth, offTexHeight), MedTex, pauseMenuSkin.customStyles [0])) {


					PlayerPrefs.SetInt("Sensitivity", 1);

					FPSInputController.TouchSensMult=0.05f;
				}
				
				if (GUI.Button (new Rect (sensitivityOptionThreeWidthPos, pauseOptionsHeightPos, highTexWidth, offTexHeight), HighTex, pauseMenuSkin.customStyles [0])) {
					

					PlayerPrefs.SetInt("Sensitivity", 2);

					FPSInputController.TouchSensMult=0.075f;
				}
				
				break;
				
			case 1:
				
				if (GUI.Button (new Rect (sensitivityOptionOneWidthPos, pauseOptionsHeightPos , lowTexWidth, offTexHeight), LowTex, pauseMenuSkin.customStyles [0])) {

					PlayerPrefs.SetInt("Sensitivity", 0);

					FPSInputController.TouchSensMult=0.025f;

				}
				
				GUI.DrawTexture (new Rect(sensitivityTexWidthPos + lowTexWidth * 1.6f, pauseOptionsHeightPos - onTexHeight *0.33f, medTexWidth * 1.5f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (sensitivityOptionTwoWidthPos, pauseOptionsHeightPos, medTexWidth, offTexHeight), MedTex, pauseMenuSkin.customStyles [0]);
				
				if (GUI.Button (new Rect (sensitivityOptionThreeWidthPos, pauseOptionsHeightPos , highTexWidth, offTexHeight), HighTex, pauseMenuSkin.customStyles [0])) {
					

					PlayerPrefs.SetInt("Sensitivity", 2);

					FPSInputController.TouchSensMult=0.075f;

				}
				
				break;
				
			default:
				
				if (GUI.Button (new Rect (sensitivityOptionOneWidthPos, pauseOptionsHeightPos , lowTexWidth, offTexHeight), LowTex, pauseMenuSkin.customStyles [0])) {


					PlayerPrefs.SetInt("Sensitivity", 0);

					FPSInputController.TouchSensMult=0.025f;

				}
				
				if (GUI.Button (new Rect (sensitivityOptionTwoWidthPos, pauseOptionsHeightPos , medTexWidth, offTexHeight), MedTex, pauseMenuSkin.customStyles [0])) {
					

					PlayerPrefs.SetInt("Sensitivity", 1);

					FPSInputController.TouchSensMult=0.05f;

				}
				
				// The High highlight is measured from the Medium button's left edge rather than
				// from the sensitivity label, unlike the other two cases.
				GUI.DrawTexture (new Rect(sensitivityOptionTwoWidthPos + medTexWidth * 1.3f, pauseOptionsHeightPos - onTexHeight *0.33f, highTexWidth * 1.5f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (sensitivityOptionThreeWidthPos, pauseOptionsHeightPos , highTexWidth, offTexHeight), HighTex, pauseMenuSkin.customStyles [0]);
				
				break;
				
			}
			
			// Displaying the music options ON or OFF
			if (PlayerPrefs.GetInt ("Music") == 1) 
			{
								
				GUI.DrawTexture (new Rect(musicTexWidthPos, pauseOptionsHeightPos - onTexHeight *0.33f, onTexWidth  * 1.5f, onTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (musicOptionOneWidthPos, pauseOptionsHeightPos , onTexWidth, offTexHeight), OnTex, pauseMenuSkin.customStyles [0]);
				
				if (GUI.Button (new Rect (musicOptionTwoWidthPos, pauseOptionsHeightPos, offTexWidth, offTexHeight), OffTex, pauseMenuSkin.customStyles [0])) {

					
					pauseBackgroundMusic();

					PlayerPrefs.SetInt("Music", 0);
				}
				
			} 
			else 
			{
				
				if (GUI.Button (new Rect (musicOptionOneWidthPos, pauseOptionsHeightPos , onTexWidth, offTexHeight), OnTex, pauseMenuSkin.customStyles [0])) {

					
					PlayerPrefs.SetInt("Music", 1);


					playBackgroundMusic();
				}
				
				GUI.DrawTexture (new Rect(musicTexWidthPos + onTexWidth * 2f, pauseOptionsHeightPos - onTexHeight *0.33f, offTexWidth * 1.5f, offTexHeight * 1.5f), selectedTex);
				GUI.Button (new Rect (musicOptionTwoWidthPos, pauseOptionsHeightPos, offTexWidth, offTexHeight), OffTex, pauseMenuSkin.customStyles [0]);
					
			}
		} 
		// If player wants to go to main menu by pressing ESC button
		else if (isQuit) 
		{
						
			GUI.DrawTexture (new Rect(pauseTexWidthPos, pauseTexHeightPos, pauseTexWidth, pauseTexHeight), QuitBackground);
			
			// Before going to scene 0, the rounds in the gun's clip are added to the stored
			// AmmoPacks, so they carry over.
			if (GUI.Button (new Rect (quitYesTexWidthPos, quitYesTexHeightPos, quitYesTexWidth, quitYesTexHeight), string.Empty, pauseMenuSkin.customStyles [2])) {

				PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks")+gun.Clip );
				Application.LoadLevel(0);
			}
			
			if(GUI.Button (new Rect (quitNoTexWidthPos, quitYesTexHeightPos, quitNoTexWidth, quitNoTexHeight), string.Empty, pauseMenuSkin.customStyles [3])) 
			{
				// Only isQuit is cleared, so control returns to whichever window the remaining
				// flags select: the pause menu if it was open, or the fail window during game
				// over.
				isQuit = false;
			}
		} 

		// If the player runs out of health or time limitation, game will display Mission Fail windown
		else if(isGameOver)
		{
			// Writes GameOver once per scene load; ADFlag stops the write from repeating on every
			// GUI event.
			if (!ADFlag) {
				PlayerPrefs.SetInt ("GameOver", 1);
				ADFlag = true;
			}
			GUI.DrawTexture (new Rect(pauseTexWidthPos, pauseTexHeightPos, pauseTexWidth, pauseTexHeight), MissionFail);
			// Retry: banks the clip into AmmoPacks, counts one more in AdIndicator and reloads the
			// current scene.
			if (GUI.Button (new Rect (quitYesTexWidthPos, quitYesTexHeightPos, quitYesTexWidth, quitYesTexHeight), string.Empty, pauseMenuSkin.customStyles [2])) {
				PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks")+gun.Clip );

				PlayerPrefs.SetInt("AdIndicator", PlayerPrefs.GetInt("AdIndicator") + 1);

				Application.LoadLevel (Application.loadedLevel);
			
			}
			
			// Gives up: same banking and AdIndicator increment, but loads scene 0.
			if (GUI.Button (new Rect (quitNoTexWidthPos, quitYesTexHeightPos, quitNoTexWidth, quitNoTexHeight), string.Empty, pauseMenuSkin.customStyles [3])) {
				PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks")+gun.Clip );
				PlayerPrefs.SetInt("AdIndicator", PlayerPrefs.GetInt("AdIndicator") + 1);
				Application.LoadLevel (0);
				
			}
		} 

		// If the player successfully finish the game, game will display Level clear window
		else if (isLevelClear) 
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;

			if (!onceOnly) {
				PlayerPrefs.SetInt("LevelsClearedMax", PlayerPrefs.GetInt("LevelsClearedMax") + 1);
				onceOnly = true;
			}

			if(!ADFlag)
			{
				PlayerPrefs.SetInt("LevelClear",1);
				ADFlag=true;
			}

			// Progress values use 2 for cleared and 1 for unlocked, keyed by "Level" plus the
			// scene index. These writes repeat on every OnGUI call while the window shows, but
			// they give the same result each time.
			PlayerPrefs.SetInt("Level"+Application.loadedLevel.ToString(),2);

			// Clearing scene 3 sets Level3 to 2 and unlocks Level4 unless it is already 2. Scenes
			// 1 and 2 instead unlock Level4 only once both are cleared, and never downgrade an
			// already-cleared Level4.
			if(Application.loadedLevel!=1 && Application.loadedLevel!=2)
			{
				if (PlayerPrefs.GetInt ("Level" + (Application.loadedLevel + 1).ToString ()) != 2)
						PlayerPrefs.SetInt ("Level" + (Application.loadedLevel + 1).ToString (), 1);
			}
			else if(PlayerPrefs.GetInt("Level1")==2 && PlayerPrefs.GetInt("Level2")==2 && PlayerPrefs.GetInt("Level4")!=2)
			{ 
				PlayerPrefs.SetInt("Level4",1);
			}

			GUI.DrawTexture (new Rect(pauseTexWidthPos, pauseTexHeightPos, pauseTexWidth, pauseTexHeight), LevelClear);
	
			// Next level: counts AdIndicator, banks ammo and adds 500 to both Cash and TotalCash.
			// When the new AdIndicator is even (for example 3 becomes 4) it sets Pause to 1, and
			// then loads the next scene index.
			if (GUI.Button (new Rect (quitYesTexWidthPos, quitYesTexHeightPos, quitYesTexWidth, quitYesTexHeight), string.Empty, pauseMenuSkin.customStyles [2])) {

				PlayerPrefs.SetInt("AdIndicator", PlayerPrefs.GetInt("AdIndicator") + 1);
				PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks")+gun.Clip );
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 500);
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
				if (PlayerPrefs.GetInt("AdIndicator") % 2 == 0)
				{
					PlayerPrefs.SetInt("Pause",1);
				}
				Application.LoadLevel (Application.loadedLevel + 1);
				
			}
			
			// Menu: the same rewards and the same even-count check as Next, but it loads scene 0.
			if (GUI.Button (new Rect (quitNoTexWidthPos, quitYesTexHeightPos, quitNoTexWidth, quitNoTexHeight), string.Empty, pauseMenuSkin.customStyles [3])) {

				PlayerPrefs.SetInt("AdIndicator", PlayerPrefs.GetInt("AdIndicator") + 1);
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 500);
				PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 500);
				PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks")+gun.Clip );
				if (PlayerPrefs.GetInt("AdIndicator") % 2 == 0)
				{
					PlayerPrefs.SetInt("Pause",1);
				}
				Application.LoadLevel (0);
			}
			
		} 
		else 
		{		
		   // Opens the pause menu the same way the first Escape press does.
		   if (GUI.Button (new Rect (pauseStartWidthPosition, pauseStartHeightPosition , pauseButtonWidth, pauseButtonHeight), pauseButton, pauseMenuSkin.customStyles [0])){
				isPause = true;
				isPauseDialogue = true;
			}
			
			// Above 400 health the pack icon is always shown. The H key counts as a press only on
			// the Repaint event, because GetKeyDown stays true for the whole frame and OnGUI runs
			// for several events in it, so the pack would otherwise be used more than once.
			if(!useHealthPack) // not using Health Pack
			{
				// Health Pack button function
				if(GUI.Button (new Rect (healthPackWidthPos, healthPackHeightPos , healthPackWidth, healthPackHeight), HealthPacks, pauseMenuSkin.customStyles [0]) || (Input.GetKeyDown(KeyCode.H) && Event.current.type == EventType.Repaint))
				{
					useHealthPack = false;
					
					if(PlayerPrefs.GetInt("HealthPacks")>0)
					{
						// Resets the shared label font to the size Start gave it.
						pauseMenuSkin.customStyles [0].fontSize = Mathf.FloorToInt (Screen.width * 0.001f * 25);
						
						// A pack is used only when one is stored and health is below 1000. The
						// pack is still consumed when the cap cuts the heal short, for example at
						// 900 health.
						if(PlayerHealth < 1000){
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks")-1);
							
							PlayerPrefs.SetInt("HealthUsed", PlayerPrefs.GetInt("HealthUsed") + 1);
							if(PlayerHealth + healthPackHealth > 1000)
							{
								PlayerHealth = 1000;
							}else{
								PlayerHealth += healthPackHealth;
							}
						}
					}
				}
				
				// To display how many Health Pack remained 
				GUI.Label(new Rect(healthIndicatorWidthPos, healthIndicatorHeightPos, 1,1),PlayerPrefs.GetInt("HealthPacks").ToString(), pauseMenuSkin.customStyles [0] );
				
			}
			else	// if the player using Health Pack
			{
				// At low health displayHealth flips every 30 frames through displayButton, so the
				// icon and count blink. When hidden, an empty button with the same rectangle still
				// takes clicks and the H key.
				if(displayHealth)
				{
					if(GUI.Button (new Rect (healthPackWidthPos, healthPackHeightPos , healthPackWidth, healthPackHeight), HealthPacks, pauseMenuSkin.customStyles [0]) || (Input.GetKeyDown(KeyCode.H) && Event.current.type == EventType.Repaint))
					{
						useHealthPack = false;
						
						if(PlayerPrefs.GetInt("HealthPacks")>0)
						{
							pauseMenuSkin.customStyles [0].fontSize = Mathf.FloorToInt (Screen.width * 0.001f * 25);
							
							if(PlayerHealth < 1000)
							{	
								PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks")-1);
								
								PlayerPrefs.SetInt("HealthUsed", PlayerPrefs.GetInt("HealthUsed") + 1);
								if(PlayerHealth + healthPackHealth > 1000)
								{
									PlayerHealth = 1000;
								}else{
									PlayerHealth += healthPackHealth;
								}
							}
						}
					}
					
					// To display how many Health Pack remained
					GUI.Label(new Rect(healthIndicatorWidthPos, healthIndicatorHeightPos, 1,1),PlayerPrefs.GetInt("HealthPacks").ToString(), pauseMenuSkin.customStyles [0] );		
					
				}
				else
				{
					// Invisible Health Pack button while the icon is blinked off
					if(GUI.Button (new Rect (healthPackWidthPos, healthPackHeightPos , healthPackWidth, healthPackHeight), string.Empty, pauseMenuSkin.customStyles [0]) || (Input.GetKeyDown(KeyCode.H) && Event.current.type == EventType.Repaint))
					{
						useHealthPack = false;
						
						if(PlayerPrefs.GetInt("HealthPacks")>0)
						{
							
							pauseMenuSkin.customStyles [0].fontSize = Mathf.FloorToInt (Screen.width * 0.001f * 25);
							
							if(PlayerHealth < 1000){
								
								PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks")-1);
								
								PlayerPrefs.SetInt("HealthUsed", PlayerPrefs.GetInt("HealthUsed") + 1);
								if(PlayerHealth + healthPackHealth > 1000)
								{
									PlayerHealth = 1000;
								}else{
									PlayerHealth += healthPackHealth;
								}
							}
						}
					}
				}
			}
			
			// Slider for zoom effect
			if(FirstPerson.activeInHierarchy && gun.Zooming)
			{
				zoomvalue=GUI.VerticalSlider(new Rect(healthPackWidthPos+healthPackWidth*.25f,healthPackHeightPos+healthPackHeight*1.2f,(Screen.width*.05f), Screen.height*.4f), zoomvalue,10, 0);
				if(zoomvalue>=7.5f)
					gun.ZoomDeltaOverride(3);
				else if(zoomvalue>=5)
					gun.ZoomDeltaOverride(2);
				else if(zoomvalue>=2.5f)
					gun.ZoomDeltaOverride(1);
				else 
					gun.ZoomDeltaOverride(0);
			}
			
			// Counting down and dispaly the objective time limit
			GUI.DrawTexture (new Rect(leftTimerOffset, pauseStartHeightPosition, timerWidth, timerHeight), timeTexture);
			GUI.Label (new Rect (TimerIndicatorWidthPos, TimerIndicatorHeightPos,1,1),timeString, pauseMenuSkin.customStyles [4]);
			
			//Display health bar
			GUI.DrawTexture (new Rect(leftHealthBarOffset, topHealthBarOffset, healthBarWidthFor(PlayerHealth), healthBarHeight), playerHealthBar);
			GUI.DrawTexture (new Rect(leftHealthBGOffset, pauseStartHeightPosition, healthBGWidth, healthBGHeight), playerHealthBackground);
			
			//Display extra bullet remained
			GUI.DrawTexture (new Rect(reloadTexWidthPos, pauseStartHeightPosition , reloadTexWidth, reloadTexHeight), AmmoTex);
			// Shows the rounds left in the clip against the stored spare packs, for example "12 /
			// 3".
			GUI.Label (new Rect (reloadTexWidthPos+reloadTexWidth*.25f, pauseStartHeightPosition+reloadTexHeight*.85f,1,1),gun.Clip.ToString()+" / "+PlayerPrefs.GetInt("AmmoPacks"), pauseMenuSkin.customStyles [4]);
		}
		
		// Blinking the alert icon when the player ran out of bullet 
		if(gun.AmmoPack <= 0 && !isPause)
		{
			if(blinking)
			{
				Invoke("Blinking", .5f);
				blinking = false;
			}
			
			if(!blink)
				GUI.Label(new Rect(Screen.width * 0.825f, Screen.height * 0.125f, 1, 1), "NO AMMO", pauseMenuSkin.customStyles[0]);
		}
	}


	// Toggle the health pack display every 30 frames so that it blinks 
	
	bool displayButton()
	{
		// Flips only on frames whose number is a multiple of 30. Update calls this every
		// low-health frame, so at 60 fps the icon changes state twice a second. Update ignores the
		// returned value; OnGUI reads displayHealth directly.
		if(Time.frameCount % 30 == 0)
		{
			displayHealth = !displayHealth;
		}
		
		return displayHealth;
	}
	
	// Width in pixels of the current health bar, scaled by the current health out of the max health
	float healthBarWidthFor(int currentHealth)
	{
		// Health times 0.001 maps 0 to 1000 onto 0 to 1. For example, a 200-pixel texture on a
		// 1000-wide screen with factor 0.001 at 500 health gives 200 * 1000 * 0.5 * 0.001 = 100
		// pixels.
		return (playerHealthBar.width * Screen.width * (currentHealth * 0.001f * healthBarWidthFactor));
	}

	// Play the background music
	void playBackgroundMusic()
	{
		// Uses the AudioSource on the CameraShifter object found in Start, with whatever clip it
		// holds at the time.
		cameraShifter.audio.Play();
	}

	
	// Pause the background music 
	void pauseBackgroundMusic()
	{
		cameraShifter.audio.Pause();
	}
	
	// Blink the icon 
	void Blinking()
	{
		// Marks the pending Invoke as finished so the next no-ammo OnGUI call can schedule
		// another, and flips the label's visibility.
		blinking = true;
		blink = !blink;
	}

}
