using UnityEngine;

public class menuwithupgradegunoptionsetc : MonoBehaviour
{
		public AudioSource music;
		public Texture background;
		public Texture exitbg;
		public Texture settingsbg;
		public Texture helpImage;
		public Texture selectionImage;
		public Texture greenDescription;
		public Texture topBar;
		public Texture goldAmount;
		public Texture cashAmount;
		public Texture energyBars;
		public Texture blueTScreen;
		public Texture energyBg;
		public Texture energyBuyValue;
		public Texture healthBg;
		public Texture AmmoBg;
		public Texture upgradeBg;
		public Texture upgradeValue;
		public string CompanyMoreAppLink;
		public string BunddleIDShareLink;
		bool isMenu;
		bool isSettings;
		bool ishelp;
		bool isExit;
		bool isStore;
		bool isEnergyRefill;
		bool isHealthMenu;
		bool isAmmoMenu;
		bool isUpgradeWindow;
		float move;
		float SW;
		float SH;
		public GUISkin guiSkin;
		public GUISkin storeguiSkin;
		int LevelIndex;
		int selectionIndex;
		public Texture[] Guns;
		public Texture[] GunDetail;
		public Texture upgrade;
		public int[] gunPrice;
		public int[] gunUpgradePrice;

		void Awake ()
		{
				music.enabled = true;
				AudioListener.volume = 1;
				if (PlayerPrefs.GetString ("MusicOn") == "False") {
						PlayerPrefs.SetString ("MusicOn", "False");
						music.enabled = false;
						PlayerPrefs.Save ();
				} else {
						PlayerPrefs.SetString ("MusicOn", "True");
						music.enabled = true;
						PlayerPrefs.Save ();
				}

				if (PlayerPrefs.GetString ("SoundOn") == "False") {
						PlayerPrefs.SetString ("SoundOn", "False");
						AudioListener.volume = 0;
						PlayerPrefs.Save ();
				} else {
						PlayerPrefs.SetString ("SoundOn", "True");
						AudioListener.volume = 1;
						PlayerPrefs.Save();
				}
		}

		void Start ()
		{
				isMenu = true;
				LevelIndex = 1;
				guiSkin.customStyles [16].fontSize = Screen.width * 11 / 500;
				if (PlayerPrefs.GetString ("OnceInGame") == string.Empty) {
						PlayerPrefs.SetInt ("EnergyValue", 1);
						PlayerPrefs.SetInt ("Gold", 10000);
						PlayerPrefs.SetInt ("Cash", 1000000);
						PlayerPrefs.SetInt ("Guns", 0);			
						PlayerPrefs.SetString ("OnceInGame", "S");
				}
				SW = Screen.width;
				SH = Screen.height;
		}

		void Update ()
		{
				if (Input.GetKey (KeyCode.Escape)) {
						isExit = true;
						isMenu = false;
						isSettings = false;
						ishelp = false;
				}
		}

		void OnGUI ()
		{
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);
				if (isMenu) {

						if (isHealthMenu == true || isAmmoMenu == true) {
								GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blueTScreen);
						}

						GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 0.1f), topBar);
						if (isStore == false && isHealthMenu == false && isAmmoMenu == false && isUpgradeWindow == false) {
								GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), selectionImage);
						}


						GUI.DrawTexture (new Rect (Screen.width * 0.655f, Screen.height * 0.025f, Screen.width * 0.14f, Screen.height * 0.05f), goldAmount);
						GUI.DrawTexture (new Rect (Screen.width * 0.8075f, Screen.height * 0.025f, Screen.width * 0.1375f, Screen.height * 0.05f), cashAmount);


						for (int i = 0; i<PlayerPrefs.GetInt("EnergyValue"); i++) {
								GUI.DrawTexture (new Rect (Screen.width * (0.4f + (i * 0.015f)), Screen.height * 0.03875f, Screen.width * 0.0125f, Screen.height * 0.0225f), energyBars);
						}
						GUI.Label (new Rect (Screen.width * 0.711f, Screen.height * 0.0325f, Screen.width * 0.03f, Screen.height * 0.04f), "" + PlayerPrefs.GetInt ("Gold"), guiSkin.customStyles [16]);
						GUI.Label (new Rect (Screen.width * 0.841f, Screen.height * 0.0325f, Screen.width * 0.03f, Screen.height * 0.04f), "" + PlayerPrefs.GetInt ("Cash"), guiSkin.customStyles [16]);
						if (GUI.Button (new Rect (Screen.width * 0.95f, Screen.height * 0.020f, Screen.width * 0.04f, Screen.height * 0.06f), string.Empty, guiSkin.customStyles [8])) {
								isHealthMenu = true;
								isStore = false;
								isAmmoMenu = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0.49f, Screen.height * 0.035f, Screen.width * 0.06f, Screen.height * 0.03f), string.Empty, guiSkin.customStyles [9])) {
								isEnergyRefill = true;
								isMenu = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0.15f, Screen.height * 0.02f, Screen.width * 0.04f, Screen.height * 0.06f), string.Empty, guiSkin.customStyles [8])) {
								isAmmoMenu = true;
								isHealthMenu = false;
								isStore = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0.83335f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [0])) {
								Application.LoadLevel (LevelIndex);
								isMenu = false;
						}
						if (isStore == false) {
								if (GUI.Button (new Rect (Screen.width * 0.66668f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [1])) {
										isStore = true;
										isHealthMenu = false;
										isAmmoMenu = false;
								}
						}
						if (GUI.Button (new Rect (Screen.width * 0.50001f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [2])) {
								Application.OpenURL (CompanyMoreAppLink);
						}
						if (GUI.Button (new Rect (Screen.width * 0.33334f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [3])) {
							Application.OpenURL("http://www.facebook.com/sharer.php?u='https://www.microsoft.com/en-us/store/games/deer-hunter-reloaded/9nblggh1zs34" + BunddleIDShareLink);
						}
						if (GUI.Button (new Rect (Screen.width * 0.16667f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [4])) {
								isSettings = true; 
								isMenu = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [5])) {
								ishelp = true; 
								isMenu = false;
						}
						if (isStore == false && isHealthMenu == false && isAmmoMenu == false && isUpgradeWindow == false) {
								if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.20f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 1;
								}
								if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.20f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 2;
								}
								if (GUI.Button (new Rect (Screen.width * 0.8f, Screen.height * 0.350f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 3;
								}
								if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.60f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 4;
								}
								if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.80f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 5;
								}
								if (GUI.Button (new Rect (Screen.width * 0.725f, Screen.height * 0.40f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 6;
								}
								if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.50f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 7;
								}
								if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.60f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 8;
								}
								if (GUI.Button (new Rect (Screen.width * 0.30f, Screen.height * 0.30f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 9;
								}
								if (GUI.Button (new Rect (Screen.width * 0.30f, Screen.height * 0.80f, Screen.width * 0.02f, Screen.width * 0.02f), string.Empty, guiSkin.customStyles [6])) {
										LevelIndex = 10;
								}
								GUI.DrawTexture (new Rect (Screen.width * 0, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.15f), greenDescription);
						}
						if (isStore == true) {
								if (GUI.Button (new Rect (Screen.width * 0.66668f, Screen.height * 0.90f, Screen.width * 0.175f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [12])) {
										isStore = false;
										isMenu = true;
								}
								
								if (selectionIndex > 0) {
										if (GUI.Button (new Rect (SW * 0.7f, SH * 0.1f, SW * 0.15f, SH * 0.15f), "Back")) {
												selectionIndex--;
										}
								}
								if (selectionIndex < Guns.Length - 1) {
										if (GUI.Button (new Rect (SW * 0.85f, SH * 0.1f, SW * 0.15f, SH * 0.15f), "Next")) {
												selectionIndex++;
										}
								}
		
								GUI.DrawTexture (new Rect (SW * 0.00f, SH * 0.09f, SW * 1.0f, SH * 0.82f), Guns [selectionIndex]);
								GUI.DrawTexture (new Rect (SW * 0.70f, SH * 0.2815f, SW * 0.3f, SH * 0.56f), GunDetail [selectionIndex]);
								if (PlayerPrefs.GetInt ("Guns") >= selectionIndex) {
										if (GUI.Button (new Rect (SW * 0.79f, SH * 0.745f, SW * 0.12f, SH * 0.07f), string.Empty, storeguiSkin.customStyles [7])) {
												isUpgradeWindow = true;
												isStore = false;
										}
								}

								if (selectionIndex > PlayerPrefs.GetInt ("Guns")) {
										if (PlayerPrefs.GetInt ("Guns") >= selectionIndex - 1) {
												if (GUI.Button (new Rect (SW * 0.4f, SH * 0.75f, SW * 0.2f, SH * 0.1f), "Buy this Gun")) {
														if (PlayerPrefs.GetInt ("Gold") >= gunPrice [selectionIndex]) {
																PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") - gunPrice [selectionIndex]);
																PlayerPrefs.SetInt ("Guns", selectionIndex);

														} else {
																Debug.Log ("Insufficient Amount");
														}
												}
										}
								} else {
										if (GUI.Button (new Rect (SW * 0.4f, SH * 0.75f, SW * 0.2f, SH * 0.1f), "Already Equipped")) {
										}
								}

								if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, Screen.height * 0.07f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles [13])) {
										isStore = false;
										isMenu = true;
										selectionIndex = 0;
								}
						}
			
						if (isUpgradeWindow == true) {
								GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), upgradeBg);
								GUI.DrawTexture (new Rect (Screen.width * 0.675f, Screen.height * 0.485f, Screen.height * 0.15f, Screen.height * 0.06f), upgradeValue);
				
								if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, storeguiSkin.customStyles [9])) {
										if (PlayerPrefs.GetInt ("Gold") >= gunUpgradePrice [selectionIndex]) {
												Debug.Log ("Gun Upgraded");
												PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") - gunUpgradePrice [selectionIndex]);
												Debug.Log (PlayerPrefs.GetInt ("Gold"));
										} else {
												Debug.Log ("Not Sufficent Gold go to In-app Purchase");
										}
								}
								if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, storeguiSkin.customStyles [8])) { // Back
										isUpgradeWindow = false;
										isStore = true;
								}
						}

						if (isHealthMenu == true) {
								GUI.DrawTexture (new Rect (Screen.width * 0.125f, Screen.height * 0.20f, Screen.width * 0.75f, Screen.height * 0.6f), healthBg);
				
				
								if (GUI.Button (new Rect (Screen.width * 0.2859f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [0])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.535f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [1])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.795f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [2])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.2859f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [3])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.535f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [4])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.795f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [5])) {
								}
					
		
								if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, Screen.height * 0.07f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles [13])) {
										isHealthMenu = false;
								}
						}
						if (isAmmoMenu == true) {
								GUI.DrawTexture (new Rect (Screen.width * 0.125f, Screen.height * 0.20f, Screen.width * 0.75f, Screen.height * 0.6f), AmmoBg);
				
								if (GUI.Button (new Rect (Screen.width * 0.2859f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [0])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.535f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [1])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.795f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [2])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.2859f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [3])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.535f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [4])) {
								}
								if (GUI.Button (new Rect (Screen.width * 0.795f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, storeguiSkin.customStyles [5])) {
								}
					
		
								if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.01f, Screen.height * 0.07f, Screen.height * 0.07f), string.Empty, guiSkin.customStyles [13])) {
										isAmmoMenu = false;
								}
						}
				}

				if (isEnergyRefill == true) {
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), energyBg);
						GUI.DrawTexture (new Rect (Screen.width * 0.675f, Screen.height * 0.485f, Screen.height * 0.15f, Screen.height * 0.06f), energyBuyValue);
			
						if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles [14])) {
								if (PlayerPrefs.GetInt ("Gold") >= 150) {
										PlayerPrefs.SetInt ("EnergyValue", 5);
										PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") - 150);
										Debug.Log (PlayerPrefs.GetInt ("Gold"));
								} else {
										Debug.Log ("Not Sufficent Gold go to In-app Purchase");
								}
						}
						if (GUI.Button (new Rect (Screen.width * 0.25f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, guiSkin.customStyles [15])) {
								isEnergyRefill = false;
								isMenu = true;
						}
				}
				if (isSettings) {
						move = Mathf.Lerp (move, 0.125f, 7 * Time.fixedDeltaTime);
						GUI.DrawTexture (new Rect (Screen.width * (move - 0.1f), Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), settingsbg);
			
						if (PlayerPrefs.GetString ("MusicOn") == "True") {
								if (GUI.Button (new Rect (Screen.width * (move), Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [5])) {
										PlayerPrefs.SetString ("MusicOn", "False");
										music.enabled = false;
										PlayerPrefs.Save ();
								}
						} else {
								if (GUI.Button (new Rect (Screen.width * (move), Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [6])) {
										PlayerPrefs.SetString ("MusicOn", "True");
										music.enabled = true;
										PlayerPrefs.Save ();
								}
						}
						if (PlayerPrefs.GetString ("SoundOn") == "True") {
								if (GUI.Button (new Rect (Screen.width * (move), Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [7])) {
										PlayerPrefs.SetString ("SoundOn", "False");
										AudioListener.volume = 0;
										PlayerPrefs.Save ();
								}
						} else {
								if (GUI.Button (new Rect (Screen.width * (move), Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [8])) {
										PlayerPrefs.SetString ("SoundOn", "True");
										AudioListener.volume = 1;
										PlayerPrefs.Save ();
								}
						}				if (GUI.Button (new Rect (Screen.width * (move), Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.15f), string.Empty, guiSkin.customStyles [9])) {
								isSettings = false;
								isMenu = true;
								move = -1;
						}
				}

				if (ishelp) {
						GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), helpImage);
						if (Input.anyKey) {
								ishelp = false;
								isMenu = true;
								move = -1;
						}
				}

				if (isExit) {
						GUI.DrawTexture (new Rect (Screen.width * 0.0f, Screen.height * 0, Screen.width * 1.0f, Screen.height * 1.0f), exitbg);
						if (GUI.Button (new Rect (Screen.width * 0.625f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, guiSkin.customStyles [10])) {
								Application.Quit ();
						}
						if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, guiSkin.customStyles [11])) {
								isExit = false;
								isMenu = true;
								move = -1;
						}
				}
		}

	void Load()
	{
		#if UNITY_METRO
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		#endif
	}
}
