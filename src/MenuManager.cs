/*
 * Drives a single-screen immediate-mode menu for a level-based game: each OnGUI pass redraws the
 * background and then whichever panels the boolean flags select, so navigation is just flipping
 * those flags in button handlers and in Update. All persistent state (energy, gold, cash, health
 * and ammo packs, level unlock values, sound, music and sensitivity) lives in PlayerPrefs and is
 * read fresh every pass, so a purchase shows on the next repaint. Start seeds first-run defaults
 * and a timer, Update handles Escape and dismisses the empty-energy notice, and the play button
 * spends one energy point and loads a scene by build index. A repeating timer toggles a flag that
 * makes unlocked mission markers pulse.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
	private void Awake()
	{
	}

	/// <summary>
	/// Runs once before the first frame, so SW and SH, filled at its end, are set before any store
	/// page arrow is drawn.
	/// </summary>
	private void Start()
	{
		// Calls missionBlinking at once and then every 0.3 seconds, so missionblink flips about
		// three times a second and the pulsing level markers switch size at that rate.
		InvokeRepeating("missionBlinking", 0f, 0.3f);
		PlayerPrefs.SetInt("PostScore", 1);
		this.isMenu = true;
		// LevelIndex 0 means no mission is selected; the play button then falls back to the first
		// level whose pref is 1.
		this.LevelIndex = 0;
		// Integer arithmetic with the multiply first: on a 1280-pixel-wide screen 1280 * 11 / 500
		// = 28, so the counter label font scales with width.
		this.guiSkin.customStyles[16].fontSize = Screen.width * 11 / 500;
		// PlayerPrefs.GetString returns an empty string for a missing key, so this branch runs
		// only on a first launch or after prefs are cleared; it seeds starting values and then
		// writes the marker so later launches skip it.
		if (PlayerPrefs.GetString("OnceInGame") == string.Empty)
		{
			PlayerPrefs.SetInt("EnergyValue", 5);
			PlayerPrefs.SetInt("Sensitivity", 1);
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("HealthPacks", 10);
			PlayerPrefs.SetInt("AmmoPacks", 50);
			PlayerPrefs.SetInt("Gold", 10);
			// Only levels 1 to 3 start at 1; every other LevelN key is absent, which GetInt reads
			// as 0, the locked state in OnGUI.
			PlayerPrefs.SetInt("Level1", 1);
			PlayerPrefs.SetInt("Level2", 1);
			PlayerPrefs.SetInt("Level3", 1);
			PlayerPrefs.SetString("OnceInGame", "S");
		}
		else if (PlayerPrefs.GetInt("Music") == 1)
		{
			// On later launches the stored Music flag sets global volume; the first-run branch
			// writes Music = 1 but leaves AudioListener.volume at whatever value it already had.
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
		}
		// Captured once; only the store page arrows use SW and SH, while every other rectangle
		// reads Screen each pass.
		this.SW = Screen.width;
		this.SH = Screen.height;
	}

	private void Update()
	{
		// Escape opens the exit dialog by clearing the main, settings and help flags. isStore and
		// isEnergyRefill are left as they are: the store vanishes only because it is drawn inside
		// the isMenu block, while the energy refill panel is drawn outside it and stays beneath
		// the exit dialog.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.isExit = true;
			this.isMenu = false;
			this.isSettings = false;
			this.ishelp = false;
		}
		// Any key press dismisses the out-of-energy notice raised by the play button.
		if (this.isEnergyRefillPrompt && Input.anyKeyDown)
		{
			this.isEnergyRefillPrompt = false;
		}
	}

	/// <summary>
	/// Unity may call this several times per frame for layout, input and repaint events. Drawing
	/// order is paint order, so panels drawn later in this method sit on top of earlier ones;
	/// button handlers only change flags and prefs, and the result shows on the next pass.
	/// </summary>
	private void OnGUI()
	{
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.background);
		if (this.isMenu)
		{
			// A translucent overlay dims the map while the store, energy refill or no-ammo panel
			// is open.
			if (this.isStore || this.isEnergyRefill || this.isNoAmmoTex)
			{
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.blueTScreen);
			}
			GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0f, Screen.width * 1, Screen.height * 0.1f), this.topBar);
			if (!this.isStore && !this.isEnergyRefill)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0f, Screen.width * 1, Screen.height * 1), this.selectionImage);
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.655f, Screen.height * 0.025f, Screen.width * 0.14f, Screen.height * 0.05f), this.goldAmount);
			GUI.DrawTexture(new Rect(Screen.width * 0.8075f, Screen.height * 0.025f, Screen.width * 0.1375f, Screen.height * 0.05f), this.cashAmount);
			GUI.DrawTexture(new Rect(Screen.width * 0.3425f, Screen.height * 0.025f, Screen.width * 0.125f, Screen.height * 0.05f), this.energytex);
			// One bar per remaining energy point, each 1.25% of width wide and stepped 1.5% apart:
			// with EnergyValue 5 the bars start at 48%, 49.5%, 51%, 52.5% and 54% of the width.
			for (int i = 0; i < PlayerPrefs.GetInt("EnergyValue"); i++)
			{
				GUI.DrawTexture(new Rect(Screen.width * (0.48f + i * 0.015f), Screen.height * 0.03875f, Screen.width * 0.0125f, Screen.height * 0.0225f), this.energyBars);
			}
			// The small button beside the energy bars opens the refill panel and closes the store
			// so the two never draw together.
			if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.035f, Screen.width * 0.06f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[9]))
			{
				this.isEnergyRefill = true;
				this.isStore = false;
			}
			// Gold and Cash come straight from prefs every pass; Cash is not seeded in Start, so
			// GetInt reads it as 0 until something writes it.
			GUI.Label(new Rect(Screen.width * 0.711f, Screen.height * 0.0325f, Screen.width * 0.03f, Screen.height * 0.04f), string.Empty + PlayerPrefs.GetInt("Gold"), this.guiSkin.customStyles[16]);
			GUI.Label(new Rect(Screen.width * 0.841f, Screen.height * 0.0325f, Screen.width * 0.03f, Screen.height * 0.04f), string.Empty + PlayerPrefs.GetInt("Cash"), this.guiSkin.customStyles[16]);
			// Play button. Launch needs at least one energy point and at least 20 ammo; failing
			// the energy check raises the refill notice, failing the ammo check opens the no-ammo
			// panel, and neither failure spends energy.
			if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[0]))
			{
				if (PlayerPrefs.GetInt("EnergyValue") > 0)
				{
					if (PlayerPrefs.GetInt("AmmoPacks") >= 20)
					{
						// A selected mission loads its own build index; with nothing selected the
						// loop below picks a level.
						if (this.LevelIndex > 0)
						{
							// Load only starts the handheld activity spinner; the scene change
							// itself is the Application.LoadLevel call.
							this.Load();
							Application.LoadLevel(this.LevelIndex);
							// The decrement follows the LoadLevel call in the same handler, so one
							// energy point is written off whichever scene loads.
							PlayerPrefs.SetInt("EnergyValue", PlayerPrefs.GetInt("EnergyValue") - 1);
						}
						else
						{
							this.Load();
							// Scans keys Level0 to Level15 and loads the first whose value is
							// exactly 1. On a fresh install Level0 is absent and reads 0 while
							// Level1 is 1, so build index 1 loads. If no key equals 1 nothing
							// loads, and the decrement after the loop still runs.
							for (int j = 0; j <= 15; j++)
							{
								if (PlayerPrefs.GetInt("Level" + j) == 1)
								{
									Application.LoadLevel(j);
									break;
								}
							}
							PlayerPrefs.SetInt("EnergyValue", PlayerPrefs.GetInt("EnergyValue") - 1);
						}
					}
					else
					{
						this.isNoAmmoTex = true;
					}
				}
				else
				{
					this.isEnergyRefillPrompt = true;
				}
			}
			if (!this.isStore)
			{
				// This store button and the store's back button share one rectangle and swap with
				// isStore, so the same screen spot opens and closes the store.
				if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[1]))
				{
					this.isStore = true;
					this.isEnergyRefill = false;
					this.isSettings = false;
				}
			}
			if (GUI.Button(new Rect(Screen.width * 0.2f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[2]))
			{
				// Opens an external web page through Application.OpenURL with an address written
				// into this call.
				Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
			}
			if (GUI.Button(new Rect(0f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[3]))
			{
				// Opens a share link in the system browser through Application.OpenURL.
				Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.example.sniper");
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[4]))
			{
				// Settings replaces the main screen: with isMenu false nothing in this block is
				// drawn until the settings close button sets it again.
				this.isSettings = true;
				this.isStore = false;
				this.isEnergyRefill = false;
				this.isMenu = false;
			}
			// The level map is hidden while the store or energy panel is open. Every one of the
			// fifteen markers below follows the same rule on its LevelN pref: 0 or absent draws
			// style 6 and does nothing when pressed; 1 draws style 23 and pulses with
			// missionblink; any other value draws style 7. The last two cases set LevelIndex to
			// that level number, which opens its mission panel.
			if (!this.isStore && !this.isEnergyRefill)
			{
				if (PlayerPrefs.GetInt("Level1") == 0)
				{
					// Locked marker: the empty body makes a press do nothing.
					if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level1") == 1)
				{
					// While missionblink is true the marker is 3% of width square; otherwise it
					// grows to 3.5% and shifts left by 0.25%, keeping its horizontal centre at
					// 41.5% of width. Both sides use Screen.width, so the marker stays square.
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 1;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.3975f, Screen.height * 0.1975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 1;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					// Values other than 0 and 1 reach this branch; such a level is still
					// selectable and playable.
					this.LevelIndex = 1;
				}
				// Same pattern as Level1 at another map position; only the rectangles and the
				// LevelIndex value differ.
				if (PlayerPrefs.GetInt("Level2") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level2") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 2;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.5975f, Screen.height * 0.1975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 2;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.2f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 2;
				}
				if (PlayerPrefs.GetInt("Level3") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.275f, Screen.height * 0.375f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level3") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.275f, Screen.height * 0.375f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 3;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.2725f, Screen.height * 0.3725f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 3;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.275f, Screen.height * 0.375f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 3;
				}
				if (PlayerPrefs.GetInt("Level4") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level4") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 4;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.3975f, Screen.height * 0.5975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 4;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 4;
				}
				if (PlayerPrefs.GetInt("Level5") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level5") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 5;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.3975f, Screen.height * 0.7975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 5;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 5;
				}
				if (PlayerPrefs.GetInt("Level6") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.725f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level6") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.725f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 6;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.7225f, Screen.height * 0.3975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 6;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.725f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 6;
				}
				if (PlayerPrefs.GetInt("Level7") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level7") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 7;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.5975f, Screen.height * 0.4975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 7;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 7;
				}
				if (PlayerPrefs.GetInt("Level8") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level8") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 8;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.6475f, Screen.height * 0.5975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 8;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 8;
				}
				if (PlayerPrefs.GetInt("Level9") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level9") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 9;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.2975f, Screen.height * 0.2975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 9;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 9;
				}
				if (PlayerPrefs.GetInt("Level10") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level10") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 10;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.2975f, Screen.height * 0.7975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 10;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 10;
				}
				if (PlayerPrefs.GetInt("Level11") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level11") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 11;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.2975f, Screen.height * 0.5975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 11;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.6f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 11;
				}
				if (PlayerPrefs.GetInt("Level12") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level12") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 12;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.5475f, Screen.height * 0.3975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 12;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.4f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 12;
				}
				if (PlayerPrefs.GetInt("Level13") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.25f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level13") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.25f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 13;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.6975f, Screen.height * 0.2475f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 13;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.25f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 13;
				}
				if (PlayerPrefs.GetInt("Level14") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.525f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level14") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.525f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 14;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.5225f, Screen.height * 0.2975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 14;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.525f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 14;
				}
				// Level15 is the last marker, matching the upper bound of the play button's 0 to
				// 15 scan.
				if (PlayerPrefs.GetInt("Level15") == 0)
				{
					if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[6]))
					{
					}
				}
				else if (PlayerPrefs.GetInt("Level15") == 1)
				{
					if (this.missionblink)
					{
						if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[23]))
						{
							this.LevelIndex = 15;
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.3475f, Screen.height * 0.2975f, Screen.width * 0.035f, Screen.width * 0.035f), string.Empty, this.guiSkin.customStyles[23]))
					{
						this.LevelIndex = 15;
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.03f, Screen.width * 0.03f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.LevelIndex = 15;
				}
				// Two fixed legend images on the left edge, drawn after the markers so they paint
				// over any marker in their area.
				GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.25f, Screen.width * 0.3f, Screen.height * 0.15f), this.greenDescription);
				GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.15f), this.yellowDescription);
				// With a level selected, a mission panel covers the right 40% of the screen
				// between the top and bottom bars.
				if (this.LevelIndex > 0)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.6f, Screen.height * 0.1f, Screen.width * 0.4f, Screen.height * 0.8f), this.missionBackground);
					// missions is zero-based while LevelIndex starts at 1, so level 1 shows
					// missions[0]; the array needs an entry for each level number that can be
					// selected, up to 15.
					GUI.DrawTexture(new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f), this.missions[this.LevelIndex - 1]);
					// Sized from the texture's own pixels scaled by the screen: a 100-pixel-wide
					// texture on a 1280-wide screen gives a 128-pixel button at x = 1152, flush
					// with the right edge; height is texture height times 0.17% of screen height.
					if (GUI.Button(new Rect(Screen.width - Screen.width * this.closeButton.width * 0.001f, Screen.height * 0.1f, Screen.width * this.closeButton.width * 0.001f, Screen.height * this.closeButton.height * 0.0017f), this.closeButton, this.guiSkin.customStyles[24]))
					{
						// Clearing the selection hides the panel and returns the play button to
						// its fallback scan.
						this.LevelIndex = 0;
					}
				}
			}
			// Shown after the play button finds fewer than 20 ammo; drawn after the map so it sits
			// above it.
			if (this.isNoAmmoTex)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), this.notEnoughAmmoBG);
				// Switches to the store opened on page 1, the ammo offers.
				if (GUI.Button(new Rect(Screen.width * 0.625f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, this.guiSkin.customStyles[26]))
				{
					this.isNoAmmoTex = false;
					this.isStore = true;
					this.selectionIndex = 1;
				}
				// Starts the game despite the ammo warning by the same sequence as the play
				// button; isNoAmmoTex is not cleared here.
				if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, this.guiSkin.customStyles[25]))
				{
					if (this.LevelIndex > 0)
					{
						this.Load();
						Application.LoadLevel(this.LevelIndex);
						PlayerPrefs.SetInt("EnergyValue", PlayerPrefs.GetInt("EnergyValue") - 1);
					}
					else
					{
						this.Load();
						for (int k = 0; k <= 15; k++)
						{
							if (PlayerPrefs.GetInt("Level" + k) == 1)
							{
								Application.LoadLevel(k);
								break;
							}
						}
						PlayerPrefs.SetInt("EnergyValue", PlayerPrefs.GetInt("EnergyValue") - 1);
					}
				}
			}
			// selectionIndex picks the store page: 0 health packs, 1 ammo, 2 gold bought with
			// cash.
			if (this.isStore)
			{
				// Same rectangle as the store button above; returns to the map.
				if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.9f, Screen.width * 0.21f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[12]))
				{
					this.isStore = false;
					this.isMenu = true;
				}
				// The left arrow shows only above page 0 and the right only below page 2, so
				// selectionIndex stays in 0 to 2: on page 1 both show, on page 2 only the left.
				if (this.selectionIndex > 0 && GUI.Button(new Rect(this.SW * 0.05f, this.SH * 0.15f, this.SW * 0.06f, this.SW * 0.06f), string.Empty, this.guiSkin.customStyles[13]))
				{
					this.selectionIndex--;
				}
				if (this.selectionIndex < 2 && GUI.Button(new Rect(this.SW * 0.9f, this.SH * 0.15f, this.SW * 0.06f, this.SW * 0.06f), string.Empty, this.guiSkin.customStyles[22]))
				{
					this.selectionIndex++;
				}
				if (this.selectionIndex == 0)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.125f, Screen.height * 0.2f, Screen.width * 0.75f, Screen.height * 0.6f), this.healthBg);
					GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.125f, Screen.width * 0.03f, Screen.height * 0.04f), "Health Packs: " + PlayerPrefs.GetInt("HealthPacks"), this.guiSkin.customStyles[16]);
					// Each offer is a large tile OR a small price button; if the tile reports a
					// click, short-circuiting skips the second GUI.Button call for that event. A
					// purchase needs Gold of at least the matching healthbuyvalue entry, otherwise
					// the press does nothing. The six offers add 1, 2, 5, 10, 15 and 20 packs for
					// healthbuyvalue[0] to [5], so that array needs six entries.
					if (GUI.Button(new Rect(Screen.width * 0.1255f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.2859f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[6]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[0])
						{
							// With Gold 10 and healthbuyvalue[0] set to 4, one press leaves 6 gold
							// and one more pack; a third press finds 2 gold and is ignored.
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 1);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[0]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.3775f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.535f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[7]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[1])
						{
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 2);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[1]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.635f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.795f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[8]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[2])
						{
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 5);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[2]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.125f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.2859f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[9]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[3])
						{
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 10);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[3]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.3775f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.535f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[10]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[4])
						{
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 15);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[4]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.635f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.795f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[11]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.healthbuyvalue[5])
						{
							PlayerPrefs.SetInt("HealthPacks", PlayerPrefs.GetInt("HealthPacks") + 20);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.healthbuyvalue[5]);
						}
					}
				}
				if (this.selectionIndex == 1)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.125f, Screen.height * 0.2f, Screen.width * 0.75f, Screen.height * 0.6f), this.AmmoBg);
					GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.125f, Screen.width * 0.03f, Screen.height * 0.04f), "Ammo (Bullets): " + PlayerPrefs.GetInt("AmmoPacks"), this.guiSkin.customStyles[16]);
					// Ammo offers follow the same layout and rule, adding 30, 60, 100, 120, 150
					// and 200 bullets for ammobuyvalue[0] to [5].
					if (GUI.Button(new Rect(Screen.width * 0.1255f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.2859f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[0]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[0])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 30);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[0]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.3775f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.535f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[1]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[1])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 60);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[1]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.635f, Screen.height * 0.26f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.795f, Screen.height * 0.445f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[2]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[2])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 100);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[2]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.1255f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.2859f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[3]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[3])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 120);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[3]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.3775f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.535f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[4]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[4])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 150);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[4]);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.635f, Screen.height * 0.56f, Screen.width * 0.235f, Screen.height * 0.235f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.795f, Screen.height * 0.75f, Screen.width * 0.08f, Screen.height * 0.05f), string.Empty, this.storeguiSkin.customStyles[5]))
					{
						if (PlayerPrefs.GetInt("Gold") >= this.ammobuyvalue[5])
						{
							PlayerPrefs.SetInt("AmmoPacks", PlayerPrefs.GetInt("AmmoPacks") + 200);
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - this.ammobuyvalue[5]);
						}
					}
				}
				if (this.selectionIndex == 2)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.8f, Screen.height * 0.3f), this.goldconversionBg);
					// Conversion rates: 100 cash buys 1 gold, 300 buys 5 and 500 buys 10, one
					// conversion per press. With 650 cash the 500 offer leaves 150, enough for one
					// 100 offer but not the 300 one.
					if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.25f, Screen.height * 0.3f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.2565f, Screen.height * 0.5785f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, this.storeguiSkin.customStyles[12]))
					{
						if (PlayerPrefs.GetInt("Cash") >= 100)
						{
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 1);
							PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 100);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.37f, Screen.height * 0.35f, Screen.width * 0.25f, Screen.height * 0.3f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.5225f, Screen.height * 0.5785f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, this.storeguiSkin.customStyles[13]))
					{
						if (PlayerPrefs.GetInt("Cash") >= 300)
						{
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 5);
							PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 300);
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.645f, Screen.height * 0.35f, Screen.width * 0.25f, Screen.height * 0.3f), string.Empty, this.storeguiSkin.customStyles[15]) || GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.5785f, Screen.width * 0.1f, Screen.height * 0.07f), string.Empty, this.storeguiSkin.customStyles[14]))
					{
						if (PlayerPrefs.GetInt("Cash") >= 500)
						{
							PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") + 10);
							PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 500);
						}
					}
				}
				// The top-left back button also leaves the store and, unlike the bottom one,
				// resets the page to health packs.
				if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.01f, Screen.height * 0.07f, Screen.height * 0.07f), string.Empty, this.guiSkin.customStyles[13]))
				{
					this.isStore = false;
					this.isMenu = true;
					this.selectionIndex = 0;
				}
			}
		}
		if (this.isEnergyRefillPrompt)
		{
			// Centred on screen: the size is the texture's pixel size scaled by 0.1% of width and
			// 0.17% of height, and half of each is subtracted from the screen centre. Drawn
			// outside the isMenu block, so it shows over any screen until Update clears it.
			GUI.DrawTexture(new Rect(Screen.width * 0.5f - Screen.width * 0.001f * this.refillEnergyTex.width / 2f, Screen.height * 0.5f - Screen.height * 0.0017f * this.refillEnergyTex.height / 2f, Screen.width * 0.001f * this.refillEnergyTex.width, Screen.height * 0.0017f * this.refillEnergyTex.height), this.refillEnergyTex);
		}
		if (this.isEnergyRefill)
		{
			// This panel is drawn outside isMenu, so it stays visible even after another screen
			// clears isMenu.
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), this.energyBg);
			GUI.DrawTexture(new Rect(Screen.width * 0.675f, Screen.height * 0.485f, Screen.height * 0.12f, Screen.height * 0.05f), this.energyBuyValue);
			// GUI.Button comes first in the condition, so the button is drawn every pass; the
			// purchase then needs at least 2 gold and energy below 5. From 3 energy and 7 gold,
			// two presses give 5 energy and 3 gold, and further presses change nothing.
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, this.guiSkin.customStyles[14]) && PlayerPrefs.GetInt("Gold") >= 2 && PlayerPrefs.GetInt("EnergyValue") < 5)
			{
				PlayerPrefs.SetInt("EnergyValue", PlayerPrefs.GetInt("EnergyValue") + 1);
				PlayerPrefs.SetInt("Gold", PlayerPrefs.GetInt("Gold") - 2);
			}
			if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.65f, Screen.width * 0.125f, Screen.height * 0.04f), string.Empty, this.guiSkin.customStyles[15]))
			{
				// Closes the refill panel and shows the map again.
				this.isEnergyRefill = false;
				this.isMenu = true;
			}
		}
		if (this.isSettings)
		{
			// Each settings row draws a highlight texture behind the chosen option, about 1% left
			// and up of that option's button.
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), this.blueTScreen);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), this.settingsbg);
			GUI.DrawTexture(new Rect(Screen.width * 0.22f, Screen.height * 0.35f, Screen.width * 0.09f, Screen.height * 0.03f), this.soundbg);
			GUI.DrawTexture(new Rect(Screen.width * 0.42f, Screen.height * 0.35f, Screen.width * 0.14f, Screen.height * 0.03f), this.sensitivitybg);
			GUI.DrawTexture(new Rect(Screen.width * 0.65f, Screen.height * 0.35f, Screen.width * 0.09f, Screen.height * 0.03f), this.musicbg);
			// Sound on puts the highlight at 21% behind the on button at 22%; off puts it at 27%
			// behind the off button at 28%.
			if (PlayerPrefs.GetInt("Sound") == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.21f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.27f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[18]))
			{
				// The sound buttons only store and save the pref; no audio is changed here, unlike
				// the music buttons below.
				PlayerPrefs.SetInt("Sound", 0);
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[17]))
			{
				PlayerPrefs.SetInt("Sound", 1);
				PlayerPrefs.Save();
			}
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.64f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.71f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			if (GUI.Button(new Rect(Screen.width * 0.72f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[18]))
			{
				// Music off also mutes all audio through AudioListener.volume, the same value
				// Start restores from this pref on later launches.
				PlayerPrefs.SetInt("Music", 0);
				AudioListener.volume = 0f;
				PlayerPrefs.Save();
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[17]))
			{
				PlayerPrefs.SetInt("Music", 1);
				AudioListener.volume = 1f;
				PlayerPrefs.Save();
			}
			// Sensitivity has three levels; 0 and 1 have their own highlight positions and any
			// other stored value uses the third.
			if (PlayerPrefs.GetInt("Sensitivity") == 0)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.39f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			else if (PlayerPrefs.GetInt("Sensitivity") == 1)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.465f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.54f, Screen.height * 0.41f, Screen.width * 0.05f, Screen.height * 0.05f), this.buttonbg);
			}
			if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[19]))
			{
				// These three buttons write 0, 1 or 2 with SetInt alone; unlike the sound and
				// music buttons they make no PlayerPrefs.Save call.
				PlayerPrefs.SetInt("Sensitivity", 0);
			}
			if (GUI.Button(new Rect(Screen.width * 0.475f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[20]))
			{
				PlayerPrefs.SetInt("Sensitivity", 1);
			}
			if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.42f, Screen.width * 0.03f, Screen.height * 0.03f), string.Empty, this.guiSkin.customStyles[21]))
			{
				PlayerPrefs.SetInt("Sensitivity", 2);
			}
			if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, this.guiSkin.customStyles[15]))
			{
				// Closing settings returns to the map by setting isMenu again.
				this.isSettings = false;
				this.isMenu = true;
			}
		}
		if (this.ishelp)
		{
			// The help image covers the screen; Input.anyKey is true while any key is held, so
			// holding or pressing a key returns to the map.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.helpImage);
			if (Input.anyKey)
			{
				this.ishelp = false;
				this.isMenu = true;
			}
		}
		if (this.isExit)
		{
			// Drawn last in this method, so the exit dialog covers every other panel.
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), this.blueTScreen);
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), this.exitbg);
			if (GUI.Button(new Rect(Screen.width * 0.625f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, this.guiSkin.customStyles[10]))
			{
				// Application.Quit is called first, and the handler then writes 0 to the
				// Authenticated and A keys.
				Application.Quit();
				PlayerPrefs.SetInt("Authenticated", 0);
				PlayerPrefs.SetInt("A", 0);
			}
			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.65f, Screen.width * 0.12f, Screen.height * 0.05f), string.Empty, this.guiSkin.customStyles[11]))
			{
				// Cancel hides the dialog and shows the map; screens whose flags Escape cleared,
				// such as settings, do not reopen.
				this.isExit = false;
				this.isMenu = true;
			}
		}
	}

	private void Load()
	{
		// Shows the large activity indicator; called only right before an Application.LoadLevel
		// call.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}

	private void missionBlinking()
	{
		// Target of the InvokeRepeating in Start, which names it by string, so renaming this
		// method without changing that string stops the pulsing.
		this.missionblink = !this.missionblink;
	}

	public AudioSource music;
	public Texture background;
	public Texture exitbg;
	public Texture settingsbg;
	public Texture helpImage;
	public Texture selectionImage;
	public Texture greenDescription;
	public Texture yellowDescription;
	public Texture topBar;
	public Texture goldAmount;
	public Texture cashAmount;
	public Texture energytex;
	public Texture energyBars;
	public Texture blueTScreen;
	public Texture energyBg;
	public Texture energyBuyValue;
	public Texture healthBg;
	public Texture AmmoBg;
	public Texture goldconversionBg;
	public Texture upgradeValue;
	/// <summary>
	/// One mission image per level, read at index LevelIndex - 1 when a level is selected.
	/// </summary>
	public Texture[] missions;
	public Texture missionBackground;
	public string CompanyMoreAppLink;
	public string BunddleIDShareLink;
	[HideInInspector]
	public bool isMenu;
	[HideInInspector]
	public bool isSettings;
	[HideInInspector]
	public bool ishelp;
	[HideInInspector]
	public bool isExit;
	[HideInInspector]
	public bool isStore;
	[HideInInspector]
	public bool isEnergyRefill;
	public Texture refillEnergyTex;
	/// <summary>
	/// SW and SH hold the screen size captured in Start.
	/// </summary>
	private float SW;
	private float SH;
	public GUISkin guiSkin;
	public GUISkin storeguiSkin;
	public Texture musicbg;
	public Texture soundbg;
	public Texture sensitivitybg;
	public Texture buttonbg;
	public Texture closeButton;
	/// <summary>
	/// Gold prices of the six health-pack offers, in store tile order.
	/// </summary>
	public int[] healthbuyvalue;
	/// <summary>
	/// Gold prices of the six ammo offers, in store tile order.
	/// </summary>
	public int[] ammobuyvalue;
	/// <summary>
	/// 0 means none selected; 1 to 15 is both the selected marker and the build index the play
	/// button loads.
	/// </summary>
	private int LevelIndex;
	/// <summary>
	/// Store page, kept in 0 to 2 by the arrow buttons.
	/// </summary>
	private int selectionIndex;
	/// <summary>
	/// Set when play is pressed with no energy; cleared by any key press in Update.
	/// </summary>
	private bool isEnergyRefillPrompt;
	/// <summary>
	/// Toggled by missionBlinking; chooses between the two sizes of a pulsing marker.
	/// </summary>
	private bool missionblink;
	public Texture notEnoughAmmoBG;
	/// <summary>
	/// Set when play is pressed with under 20 ammo; cleared by the store button in its own panel.
	/// </summary>
	private bool isNoAmmoTex;
}
