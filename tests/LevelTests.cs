/*
 * Drives the gameplay scenes through the test engine and checks what is drawn and what ends up in
 * PlayerPrefs. Most tests load a real level through Level, which returns its GamePlayScript.
 * Others build a bare GamePlay scene with Small, or a level with no enemies left with Cleared.
 * Input goes through Play.Key, Play.Click and Slide, and time passes only through Engine.Frame and
 * Engine.Frames, so each assertion reads state after a chosen number of frames or seconds. End
 * forces a win or a loss, so the end dialogs can be tested without playing the level out.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Looked up on each use, so after a dialog button reloads the level it returns the new scene's
	/// GamePlayScript, not the one a test stored earlier.
	/// </summary>
	static GamePlayScript G { get { return Play.Get<GamePlayScript>("GamePlayManager"); } }
	/// <summary>
	/// AmmoPacks (50 unless given) and any extra prefs are set inside Play.Scene's setup callback,
	/// so they are in place as part of loading level n rather than after it.
	/// </summary>
	static GamePlayScript Level(int n, int ammo = 50, Action setup = null)
	{
		Play.Scene(n, () => { PlayerPrefs.SetInt("AmmoPacks", ammo); setup?.Invoke(); });
		return G;
	}
	static Rect R(string image) { return Engine.Gui.First(c => c.Image == image).Rect; }
	static bool Slider() { return Engine.Gui.Any(c => c.Kind == "slider"); }
	/// <summary>
	/// Clicks one pixel in from the slider's left edge, at fraction f of its height from the top.
	/// For example, f = 0.1 on a slider 200 high clicks 20 below its top. It then runs a frame so
	/// the new value takes effect.
	/// </summary>
	static void Slide(float f)
	{
		Rect r = Engine.Gui.First(c => c.Kind == "slider").Rect;
		Engine.Click(r.x + 1, r.y + r.height * f);
		Engine.Frame();
	}
	/// <summary>
	/// Sets the win or loss flag and pauses, then runs one frame so the level-clear or mission-fail
	/// dialog is drawn and its prefs are written before the test clicks.
	/// </summary>
	static void End(GamePlayScript g, bool clear)
	{
		if (clear) g.isLevelClear = true; else g.isGameOver = true;
		g.isPause = true;
		Engine.Frame();
	}
	/// <summary>
	/// Builds a GamePlay scene by hand: a Player with camera and gun children, the controllers and
	/// gun handler wired to it, a music source and a skin. Application.loadedLevel is set first
	/// because GamePlay shows different screens by level, as the level 4 and level 5 tests show.
	/// </summary>
	static GamePlay Small(int level, Action setup = null)
	{
		return Play.Only<GamePlay>(g =>
		{
			Application.loadedLevel = level;
			GameObject p = Scenes.Make("Player", Vector3.zero), cam = Scenes.Make("Cam", Vector3.zero, p);
			Gun gun = Scenes.Make("Gun", Vector3.zero, p).AddComponent<Gun>();
			gun.NormalCamera = cam.AddComponent<Camera>();
			(g.fpsController = p.AddComponent<FPSController>()).cameraTransform = cam.transform;
			g.fpsInputController = p.AddComponent<FPSInputController>();
			(g.gunHandle = p.AddComponent<GunHanddle>()).Guns = new[] { gun };
			g.music = g.gameObject.AddComponent<AudioSource>();
			g.guiSkin = Scenes.Skin("pause", "score", "", "", "resume", "restart", "menu");
			setup?.Invoke();
		});
	}
	/// <summary>
	/// Loads the level and adds an enimieslength on a new Enemies object, wired to the player's
	/// controllers. It then destroys the parent of every Enemy-tagged object and runs three frames,
	/// so the script finds no enemies left.
	/// </summary>
	static enimieslength Cleared(int level)
	{
		enimieslength e = null;
		Play.Scene(level, () =>
		{
			GameObject p = GameObject.Find("Player");
			e = Scenes.Add<enimieslength>(Scenes.Make("Enemies", Vector3.zero));
			e.fpsController = p.GetComponent<FPSController>();
			e.fpsInputController = p.GetComponent<FPSInputController>();
			e.gunHandle = p.GetComponent<GunHanddle>();
			e.guiSkin = Scenes.Skin("next", "menu", "", "", "", "", "next3");
		});
		foreach (GameObject s in GameObject.FindGameObjectsWithTag("Enemy")) GameObject.Destroy(s.transform.parent.gameObject);
		Engine.Frames(3);
		return e;
	}

	/// <summary>
	/// Full health draws the health bar 327.68 wide, and 500 of 1000 halves it to 163.84. Fifty
	/// seconds take the clock from 4:59 to 4:09. One shot takes the clip from 5 to 4 with 45 in
	/// reserve. Pausing freezes LevelTimer through ten seconds of frames.
	/// </summary>
	[Fact]
	public void Hud()
	{
		GamePlayScript g = Level(1);
		Assert.True(Play.Shows("4:59") && Play.Shows("5 / 45") && !Play.Shows("NO AMMO"));
		Assert.Equal(327.68f, R("playerHealthBar").width, 2);
		g.PlayerHealth = 500;
		Engine.Frame(50f);
		Assert.True(Play.Shows("4:09"));
		Assert.Equal(163.84f, R("playerHealthBar").width, 2);
		Play.Key(KeyCode.Space);
		Assert.True(Play.Shows("4 / 45"));
		Play.Click("pauseButton");
		float t = g.LevelTimer;
		Engine.Frame(10f);
		Assert.True(g.isPause && Play.Shows("PauseBackground"));
		Assert.Equal(t, g.LevelTimer);
	}

	/// <summary>
	/// Pressing H at full health uses no pack. Each pack adds 333 health, capped at 1000: 500
	/// becomes 833, then 1166 is cut to 1000. With no packs left H does nothing and HealthUsed
	/// stays 2. At 300 health the pack button blinks, switching every 30 frames, and breathing is
	/// logged once. A refilled pack then takes 300 to 633.
	/// </summary>
	[Fact]
	public void HealthPack()
	{
		GamePlayScript g = Level(1, 50, () => PlayerPrefs.SetInt("HealthPacks", 2));
		Play.Key(KeyCode.H);
		Assert.Equal(2, Play.Pref("HealthPacks"));
		g.PlayerHealth = 500;
		Play.Click("HealthPacks");
		Assert.Equal(833, g.PlayerHealth);
		Play.Key(KeyCode.H);
		Assert.Equal(1000, g.PlayerHealth);
		Assert.Equal(0, Play.Pref("HealthPacks"));
		Assert.Equal(2, Play.Pref("HealthUsed"));
		g.PlayerHealth = 500;
		Play.Key(KeyCode.H);
		Assert.Equal(500, g.PlayerHealth);
		Assert.Equal(2, Play.Pref("HealthUsed"));
		g.PlayerHealth = 300;
		Engine.Frame();
		bool shown = Play.Shows("HealthPacks");
		Engine.Frames(30);
		Assert.NotEqual(shown, Play.Shows("HealthPacks"));
		Engine.Frames(30);
		Assert.Equal(shown, Play.Shows("HealthPacks"));
		Assert.Single(Engine.Log, l => l.EndsWith("plays breathing"));
		PlayerPrefs.SetInt("HealthPacks", 2);
		Play.Key(KeyCode.H);
		Assert.Equal(633, g.PlayerHealth);
		Assert.Equal(1, Play.Pref("HealthPacks"));
	}

	/// <summary>
	/// Escape pauses. The first On/Off pair is sound and the second (index 1) is music. selectedTex
	/// sits left of OnTex while sound is on and right of it after Off. Low, medium and high set
	/// TouchSensMult to 0.025, 0.05 and 0.075, and low stores Sensitivity 0.
	/// </summary>
	[Fact]
	public void PauseDialog()
	{
		GamePlayScript g = Level(1, 50, () => PlayerPrefs.SetInt("Music", 1));
		HeadShot h = Play.Get<HeadShot>("CameraShifter");
		AudioSource a = h.audio;
		Play.Key(KeyCode.Escape);
		Assert.True(g.isPause);
		Assert.True(R("selectedTex").x < R("OnTex").x);
		Play.Click("OffTex");
		Assert.Equal(0, Play.Pref("Sound"));
		Assert.False(h.soundOn);
		Engine.Frame();
		Assert.True(R("selectedTex").x > R("OnTex").x);
		Play.Click("OnTex");
		Assert.True(h.soundOn && Play.Pref("Sound") == 1);
		Play.Click("MedTex");
		Assert.Equal(0.05f, FPSInputController.TouchSensMult);
		Play.Click("HighTex");
		Assert.Equal(0.075f, FPSInputController.TouchSensMult);
		Play.Click("LowTex");
		Assert.Equal(0.025f, FPSInputController.TouchSensMult);
		Assert.Equal(0, Play.Pref("Sensitivity"));
		Play.Click("OffTex", 1);
		Assert.False(a.isPlaying || Play.Pref("Music") == 1);
		Play.Click("OnTex", 1);
		Assert.True(a.isPlaying && Play.Pref("Music") == 1);
		Play.Click("resume");
		Engine.Frame();
		Assert.True(!g.isPause && Play.Shows("pauseButton"));
	}

	/// <summary>
	/// After one shot, Escape twice opens the quit dialog, and "no" returns to the pause screen.
	/// "yes" loads scene 0 and leaves 49 of the 50 AmmoPacks.
	/// </summary>
	[Fact]
	public void Quit()
	{
		Level(1);
		Play.Key(KeyCode.Space);
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Shows("QuitBackground"));
		Play.Click("no");
		Engine.Frame();
		Assert.True(Play.Shows("PauseBackground"));
		Play.Key(KeyCode.Escape);
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shows("QuitBackground"));
		Play.Key(KeyCode.Escape);
		Play.Click("yes");
		Assert.Equal(49, Play.Pref("AmmoPacks"));
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Zero health shows MissionFail, counts a failure and sets GameOver. "yes" reloads level 2.
	/// Running out of time also fails: with 0.5 s left, a one-second frame fails again and
	/// LevelsFailedMax reaches 2.
	/// </summary>
	[Fact]
	public void MissionFail()
	{
		GamePlayScript g = Level(2);
		g.PlayerHealth = 0;
		Engine.Frame();
		Assert.True(Play.Shows("MissionFail"));
		Assert.Equal(1, Play.Pref("LevelsFailedMax"));
		Assert.Equal(1, Play.Pref("GameOver"));
		Play.Click("yes");
		Assert.Equal(2, Application.loadedLevel);
		// G, not g, because "yes" reloaded the level and replaced the GamePlayScript.
		G.LevelTimer = 0.5f;
		Engine.Frame(1f);
		Assert.Equal(2, Play.Pref("LevelsFailedMax"));
		Play.Click("no");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Clearing level 3 marks Level3 cleared (2), opens Level4 (1) and counts the clear. With
	/// AdIndicator 1, "yes" pays 500 Cash, sets Pause to 1 and loads level 4. Clearing that level
	/// and choosing "no" brings TotalCash to 1000, leaves Pause at 0 and returns to the menu.
	/// </summary>
	[Fact]
	public void LevelClear()
	{
		GamePlayScript g = Level(3, 50, () => PlayerPrefs.SetInt("AdIndicator", 1));
		End(g, true);
		Assert.True(Play.Shows("LevelClear"));
		Assert.Equal(1, Play.Pref("LevelsClearedMax"));
		Assert.Equal(2, Play.Pref("Level3"));
		Assert.Equal(1, Play.Pref("Level4"));
		Assert.Equal(1, Play.Pref("LevelClear"));
		Play.Click("yes");
		Assert.Equal(500, Play.Pref("Cash"));
		Assert.Equal(1, Play.Pref("Pause"));
		Assert.Equal(4, Application.loadedLevel);
		PlayerPrefs.SetInt("Pause", 0);
		End(G, true);
		Play.Click("no");
		Assert.Equal(1000, Play.Pref("TotalCash"));
		Assert.Equal(0, Play.Pref("Pause"));
		Assert.Equal(2, Play.Pref("LevelsClearedMax"));
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// With only 5 AmmoPacks the NO AMMO warning shows from the start and blinks on a one-second
	/// cycle. Z opens the zoom slider. Clicks at 0.1, 0.4, 0.6 and 0.9 of its height set the field
	/// of view to 6, 12, 20 and 30.
	/// </summary>
	[Fact]
	public void ZoomSliderAndNoAmmo()
	{
		Level(1, 5);
		Camera c = Play.Get<Gun>("Gun1").NormalCamera;
		Assert.False(Slider());
		Assert.True(Play.Shows("NO AMMO"));
		Play.Key(KeyCode.Z);
		Slide(0.1f);
		Assert.Equal(6, c.fieldOfView);
		Slide(0.4f);
		Assert.Equal(12, c.fieldOfView);
		Slide(0.6f);
		Assert.Equal(20, c.fieldOfView);
		Slide(0.9f);
		Assert.Equal(30, c.fieldOfView);
		Engine.Frame(0.5f);
		Assert.False(Play.Shows("NO AMMO"));
		Engine.Frame(0.5f);
		Assert.True(Play.Shows("NO AMMO"));
	}

	/// <summary>
	/// With Music on, getReady plays first. After two Space presses backgroundMusic loops and is
	/// logged exactly once. The second load sets no Music pref in its setup and checks that nothing
	/// plays.
	/// </summary>
	[Fact]
	public void Music()
	{
		Level(1, 50, () => PlayerPrefs.SetInt("Music", 1));
		AudioSource a = Play.Get<AudioSource>("CameraShifter");
		Engine.Frames(30);
		Assert.True(a.isPlaying && a.clip.name == "getReady");
		Play.Key(KeyCode.Space);
		Play.Key(KeyCode.Space);
		Assert.True(a.isPlaying && a.loop && a.clip.name == "backgroundMusic");
		Assert.Single(Engine.Log, l => l.EndsWith("plays backgroundMusic"));
		Level(1);
		Play.Key(KeyCode.Space);
		Assert.False(Play.Get<AudioSource>("CameraShifter").isPlaying || Play.Logged("backgroundMusic"));
	}

	/// <summary>
	/// MusicOn and SoundOn are strings here, and "False" disables the music source and mutes
	/// AudioListener. Level 5 shows no score line. clockFG is 283.31 wide at full health and about
	/// half that at 500. Pausing sets timeScale to 0 and disables the three controllers, and resume
	/// restores both. Restart reloads level 5, and menu loads scene 0.
	/// </summary>
	[Fact]
	public void GamePlayPause()
	{
		GamePlay g = Small(5, () => { PlayerPrefs.SetString("MusicOn", "False"); PlayerPrefs.SetString("SoundOn", "False"); });
		Assert.False(g.music.enabled);
		Assert.Equal(0, AudioListener.volume);
		g = Small(5);
		Assert.True(g.music.enabled && AudioListener.volume == 1 && !Play.Shows("Score : 0"));
		Assert.Equal(283.31f, R("clockFG").width, 2);
		GamePlay.playerHealth = 500;
		Engine.Frame();
		Assert.Equal(141.65f, R("clockFG").width, 2);
		// At 100 health the zombie attack sound plays, and is logged only once over two frames.
		GamePlay.playerHealth = 100;
		Engine.Frames(2);
		Assert.Single(Engine.Log, l => l.EndsWith("plays zombieAttack1"));
		Play.Click("texPause");
		Engine.Frame();
		Assert.True(GamePlay.isPause && Play.Shows("gamePause") && Time.timeScale == 0);
		Assert.False(g.fpsController.enabled || g.fpsInputController.enabled || g.gunHandle.enabled);
		Play.Click("resume");
		Assert.False(GamePlay.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(g.fpsController.enabled && g.fpsInputController.enabled && g.gunHandle.enabled);
		Play.Key(KeyCode.Escape);
		Play.Click("restart");
		Assert.True(Play.Logged("level 5 loaded"));
		Small(5);
		Play.Key(KeyCode.Escape);
		Play.Click("menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Level 4 shows Score and Best lines. A game over at score 7 with best 5 saves 7 as bestScore
	/// and sets GameOver to 1. Once reset to 0, GameOver stays 0 on the next frame, so it is
	/// written once per game over. A stored best of 9 is not lowered.
	/// </summary>
	[Fact]
	public void GamePlayGameOver()
	{
		GamePlay g = Small(4, () => PlayerPrefs.SetInt("bestScore", 5));
		Assert.True(Play.Shows("Score : 0") && Play.Shows("Best   : 5") && !Slider());
		GamePlay.score = 7;
		Play.Key(KeyCode.Z);
		Assert.True(Play.Shows("Score : 7"));
		Slide(0.1f);
		Engine.Frame();
		Assert.Equal(6, Play.Get<Camera>("Cam").fieldOfView);
		GamePlay.playerHealth = 0;
		Engine.Frame();
		Assert.True(Play.Shows("levelFail"));
		Assert.False(g.fpsInputController.enabled);
		Assert.Equal(7, Play.Pref("bestScore"));
		Assert.Equal(1, Play.Pref("GameOver"));
		PlayerPrefs.SetInt("GameOver", 0);
		Engine.Frame();
		Assert.Equal(0, Play.Pref("GameOver"));
		Play.Click("restart");
		Assert.True(Play.Logged("level 4 loaded"));
		Small(1, () => PlayerPrefs.SetInt("bestScore", 9));
		GamePlay.playerHealth = 0;
		Engine.Frame();
		Assert.Equal(9, Play.Pref("bestScore"));
		Play.Click("menu");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// With no enemies left, the controllers are disabled at once and flevelClear appears between
	/// 0.85 and 0.95 s later. Level 3's next button uses the next3 style, which sets CurrentLevel
	/// to 4 and loads level 4. Level 4's next button loads level 5.
	/// </summary>
	[Fact]
	public void EnemiesLength()
	{
		enimieslength e = Cleared(2);
		Assert.False(e.fpsController.enabled || e.fpsInputController.enabled || e.gunHandle.enabled);
		Assert.Equal(1, Play.Pref("Level2"));
		Engine.Frame(0.85f);
		Assert.False(Play.Shows("flevelClear"));
		Engine.Frame(0.1f);
		Assert.True(Play.Shows("flevelClear") && Play.Shows("next"));
		Play.Click("menu");
		Assert.Equal(0, Application.loadedLevel);
		Cleared(3);
		Assert.Equal(1, Play.Pref("Level3"));
		Engine.Frame(1f);
		Play.Click("next3");
		Assert.Equal(4, Play.Pref("CurrentLevel"));
		Assert.Equal(4, Application.loadedLevel);
		Cleared(4);
		Engine.Frame(1f);
		Play.Click("next");
		Assert.Equal(1, Play.Pref("Level4"));
		Assert.Equal(5, Application.loadedLevel);
	}

	/// <summary>
	/// Once the three soldiers are gone, the boss appears within five seconds with the boss camera
	/// on and the main camera off. About three seconds later the main camera is back, and the boss
	/// ends at z = 50 with MarineTroopHitDownToRun enabled. After the boss is destroyed, the level
	/// clears after just over 5.4 s but no later than 5.6 s of frame time.
	/// </summary>
	[Fact]
	public void BossWave()
	{
		GamePlayScript g = Level(1);
		Play.Key(KeyCode.A);
		EnemyActivationScriptLevelOne w = Play.Get<EnemyActivationScriptLevelOne>("BossWave");
		Camera boss = w.bossEntryCamera, main = w.mainPlayerCamera;
		Assert.Null(GameObject.Find("BossIndicator"));
		foreach (string s in new[] { "Soldier1", "Soldier2", "Soldier3" }) GameObject.Destroy(GameObject.Find(s));
		Engine.Frame();
		Engine.Frame(5f);
		GameObject b = GameObject.Find("Boss(Clone)");
		Assert.True(boss.enabled && !main.enabled);
		Engine.Frame(1f);
		Engine.Frame(1f);
		Assert.True(boss.enabled && b.transform.position.z < 70);
		Engine.Frame(1f);
		Assert.True(main.enabled && !boss.enabled && GameObject.Find("ActionCamera") != null);
		Engine.Frames(60);
		Engine.Frame(1f);
		Assert.Equal(50, b.transform.position.z, 1);
		Assert.True(b.GetComponent<MarineTroopHitDownToRun>().enabled);
		Assert.False(Play.Logged("exception"));
		GameObject.Destroy(b);
		Engine.Frame();
		Engine.Frame(2.5f);
		Engine.Frame(2.9f);
		Assert.False(g.isLevelClear);
		Engine.Frame(0.2f);
		Assert.True(g.isLevelClear && Play.Shows("LevelClear"));
	}

	/// <summary>
	/// Covers all four exits: 0 and 1 after a loss, 2 and 3 after a win, with even numbers choosing
	/// "yes". Each fresh level starts with 50 AmmoPacks, so 49 shows that the one fired round is
	/// charged whichever button leaves.
	/// </summary>
	[Fact]
	public void AmmoRefundOnLeaving()
	{
		foreach (int exit in new[] { 0, 1, 2, 3 })
		{
			GamePlayScript g = Level(1);
			Play.Key(KeyCode.Space);
			End(g, exit > 1);
			Play.Click(exit % 2 == 0 ? "yes" : "no");
			Assert.Equal(49, Play.Pref("AmmoPacks"));
		}
	}

	/// <summary>
	/// With AdIndicator 2, resetting GameOver or LevelClear and running a frame shows that each is
	/// written once, not every frame. "yes" after a loss leaves Pause at 0. "no" after a win sets
	/// it to 1, and the next frame shows the interstitial and clears it.
	/// </summary>
	[Fact]
	public void AdFlags()
	{
		GamePlayScript g = Level(1, 50, () => PlayerPrefs.SetInt("AdIndicator", 2));
		End(g, false);
		PlayerPrefs.SetInt("GameOver", 0);
		Engine.Frame();
		Assert.Equal(0, Play.Pref("GameOver"));
		Play.Click("yes");
		Assert.Equal(0, Play.Pref("Pause"));
		End(G, true);
		PlayerPrefs.SetInt("LevelClear", 0);
		Engine.Frame();
		Assert.Equal(0, Play.Pref("LevelClear"));
		Play.Click("no");
		Assert.Equal(1, Play.Pref("Pause"));
		Engine.Frame();
		Assert.True(Play.Logged("ad: admob interstitial shown"));
		Assert.Equal(0, Play.Pref("Pause"));
	}

	/// <summary>
	/// Clearing level 1 with Level2 already cleared opens Level4. Clearing level 2 opens neither
	/// Level3 nor Level4. Clearing level 5 keeps a cleared Level6 at 2 rather than lowering it to
	/// 1.
	/// </summary>
	[Fact]
	public void LevelClearOpensLevels()
	{
		End(Level(1, 50, () => PlayerPrefs.SetInt("Level2", 2)), true);
		Assert.Equal(1, Play.Pref("Level4"));
		End(Level(2), true);
		Assert.Equal(0, Play.Pref("Level3") + Play.Pref("Level4"));
		End(Level(5, 50, () => PlayerPrefs.SetInt("Level6", 2)), true);
		Assert.Equal(2, Play.Pref("Level6"));
	}
}
