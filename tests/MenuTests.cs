/*
 * Checks the main menu scene and the MenuScript, menuwithupgradegunoptionsetc and Store scripts;
 * Upgrade and StoreScene build the last two alone with their textures, prices and skins. Buttons
 * are pressed by style or label through Tap, which runs a frame after each click so the next check
 * sees the redrawn screen. Purchases go through Buy, which reads the item and money prefs before
 * the tap and asserts the change in both. Passing zeros to Buy therefore checks that nothing was
 * bought. Energy, money, packs and level progress are all read back from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// MenuScript seeds 10 health packs and shows Levels 1 to 3 but not 4, and the Health Packs
	/// button adds 2. Once Levels 1 to 3 are cleared (2), the next frame opens Level4, and its
	/// button loads scene 4.
	/// </summary>
	[Fact]
	public void MenuScriptPacksAndLevels()
	{
		Play.Only<MenuScript>();
		Assert.Equal(10, Play.Pref("HealthPacks"));
		Assert.True(Play.Shows("Level 3"));
		Assert.False(Play.Shows("Level 4"));
		Play.Click("Health Packs");
		Assert.Equal(12, Play.Pref("HealthPacks"));
		PlayerPrefs.SetInt("Level1", 2);
		PlayerPrefs.SetInt("Level2", 2);
		PlayerPrefs.SetInt("Level3", 2);
		Engine.Frame();
		Assert.Equal(1, Play.Pref("Level4"));
		Play.Click("Level 4");
		Assert.Equal(4, Application.loadedLevel);
	}
	/// <summary>
	/// Both prefs are compared in one tuple. For example, with 3 energy and 100 Gold, gets 1 and
	/// costs 2 expects 4 energy and 98 Gold.
	/// </summary>
	static void Buy(string button, string item, int gets, string money, int costs, int nth = 0)
	{
		int had = Play.Pref(item), paid = Play.Pref(money);
		Tap(button, nth);
		Assert.Equal((had + gets, paid - costs), (Play.Pref(item), Play.Pref(money)));
	}
	static void Tap(string name, int nth = 0)
	{
		Play.Click(name, nth);
		Engine.Frame();
	}
	/// <summary>
	/// Splits a space-separated key list and reads each key as an int pref, keeping their order.
	/// </summary>
	static int[] Prefs(string keys) { return keys.Split(' ').Select(Play.Pref).ToArray(); }
	static Texture[] Texs() { return new[] { Scenes.Tex("gun 0"), Scenes.Tex("gun 1"), Scenes.Tex("gun 2") }; }
	/// <summary>
	/// Builds a scene holding only menuwithupgradegunoptionsetc. Several style names join two
	/// labels with "|" because one style serves different buttons on different panels, such as help
	/// on the main panel and music off in settings.
	/// </summary>
	static menuwithupgradegunoptionsetc Upgrade(System.Action setup = null)
	{
		return Play.Only<menuwithupgradegunoptionsetc>(m =>
		{
			m.music = m.gameObject.AddComponent<AudioSource>();
			m.guiSkin = Scenes.Skin("play", "store", "more games", "share", "settings", "help|music off", "level|music on", "sound off",
				"packs|sound on", "energy|back", "exit yes", "exit no", "close store", "back", "buy energy", "close", "amount");
			m.storeguiSkin = Scenes.Skin("", "", "", "", "", "", "", "upgrade", "upgrade back", "upgrade buy");
			m.Guns = m.GunDetail = Texs();
			m.gunPrice = new[] { 0, 500, 900 };
			m.gunUpgradePrice = new[] { 100, 200, 300 };
			m.CompanyMoreAppLink = "more-games";
			m.BunddleIDShareLink = "&id";
			setup?.Invoke();
		});
	}
	/// <summary>
	/// Builds a scene holding only Store. The same three textures serve as guns, health packs and
	/// money packages, and money award and USD price share one array.
	/// </summary>
	static void StoreScene()
	{
		Play.Only<Store>(s =>
		{
			s.Guns = s.HealthPacks = s.MoneyPakages = Texs();
			s.gunPrice = new[] { 0, 10000, 25000 };
			s.healthpacksPrice = new[] { 500, 900, 1500 };
			s.healthCount = new[] { 5, 10, 20 };
			s.moneypakagesAward = s.moneypackageUSDprice = new[] { 1, 2, 3 };
		});
	}
	/// <summary>
	/// The first start writes the defaults listed here. A reload keeps changed values such as Gold
	/// 3, and Music 0 or 1 sets AudioListener.volume to 0 or 1.
	/// </summary>
	[Fact]
	public void FirstStartSeedsDefaults()
	{
		Play.Scene(0);
		Assert.Equal(new[] { 5, 10, 50, 10, 1, 1, 1, 0, 1, 1, 1 }, Prefs("EnergyValue HealthPacks AmmoPacks Gold Level1 Level2 Level3 Level4 Sound Music Sensitivity"));
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("Gold", 3);
		Application.LoadLevel(0);
		Engine.Frames(2);
		Assert.Equal((0f, 3), (AudioListener.volume, Play.Pref("Gold")));
		PlayerPrefs.SetInt("Music", 1);
		Application.LoadLevel(0);
		Engine.Frames(2);
		Assert.Equal(1f, AudioListener.volume);
	}
	/// <summary>
	/// With Level1 cleared, the map draws one cleared, two open and twelve locked buttons, 15 in
	/// all, and the open button's width changes within 0.31 s. Open and cleared buttons show their
	/// mission briefing, while a locked one shows none.
	/// </summary>
	[Fact]
	public void MapLevelStatesAndBriefing()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Level1", 2);
		Engine.Frame();
		Assert.Equal(new[] { "cleared level", "open level", "open level" }.Concat(Enumerable.Repeat("locked level", 12)),
			Engine.Gui.Where(g => g.Style != null && g.Style.EndsWith(" level")).Select(g => g.Style));
		float size = Engine.Gui.First(g => g.Style == "open level").Rect.width;
		Engine.Frame(0.31f);
		Assert.NotEqual(size, Engine.Gui.First(g => g.Style == "open level").Rect.width);
		Tap("open level");
		Assert.True(Play.Shows("mission 2"));
		Tap("close briefing");
		Tap("locked level");
		Assert.False(Play.Shows("missionBackground"));
		Tap("cleared level");
		Assert.True(Play.Shows("mission 1"));
	}
	/// <summary>
	/// Play spends one energy (5 to 4) and loads level 1, or the chosen level; with the default
	/// prefs, index 2 of the three open buttons is level 3. Zero energy brings up the refill
	/// prompt, which Space closes. 19 AmmoPacks brings up the low-ammo prompt: "ammo store" opens
	/// the store without loading, and "play anyway" loads level 1 with the last energy.
	/// </summary>
	[Fact]
	public void PlayLoadsLevelOrPrompts()
	{
		Play.Scene(0);
		Play.Click("play");
		Assert.Equal((1, 4), (Application.loadedLevel, Play.Pref("EnergyValue")));
		Play.Scene(0);
		Tap("open level", 2);
		Play.Click("play");
		Assert.Equal((3, 4), (Application.loadedLevel, Play.Pref("EnergyValue")));
		Play.Scene(0);
		PlayerPrefs.SetInt("EnergyValue", 0);
		Tap("play");
		Assert.True(Play.Shows("refillEnergyTex"));
		Play.Key(KeyCode.Space);
		Assert.False(Play.Shows("refillEnergyTex"));
		PlayerPrefs.SetInt("EnergyValue", 1);
		PlayerPrefs.SetInt("AmmoPacks", 19);
		Tap("play");
		Assert.True(Play.Shows("notEnoughAmmoBG"));
		Tap("ammo store");
		Assert.True(Play.Shows("AmmoBg"));
		Assert.Equal(0, Application.loadedLevel);
		Tap("play");
		Play.Click("play anyway");
		Assert.Equal((1, 0), (Application.loadedLevel, Play.Pref("EnergyValue")));
	}
	/// <summary>
	/// Marks every level below the given one as cleared (2) and that one as open (1), with 5 energy
	/// and the given AmmoPacks.
	/// </summary>
	static void Opened(int level, int ammo)
	{
		PlayerPrefs.SetString("OnceInGame", "S");
		PlayerPrefs.SetInt("EnergyValue", 5);
		PlayerPrefs.SetInt("AmmoPacks", ammo);
		for (int i = 1; i < level; i++) PlayerPrefs.SetInt("Level" + i, 2);
		PlayerPrefs.SetInt("Level" + level, 1);
	}
	/// <summary>
	/// Play finds the open level even as high as 15. With only 5 AmmoPacks at level 12, the
	/// low-ammo prompt still lets the player through and spends one energy.
	/// </summary>
	[Fact]
	public void PlayFindsTheFirstOpenLevelUpTo15()
	{
		Play.Scene(0, () => Opened(15, 50));
		Play.Click("play");
		Assert.Equal(15, Application.loadedLevel);
		Play.Scene(0, () => Opened(12, 5));
		Tap("play");
		Play.Click("play anyway");
		Assert.Equal((12, 4), (Application.loadedLevel, Play.Pref("EnergyValue")));
	}
	/// <summary>
	/// Each energy costs 2 Gold: 3 goes to 4 and then 5. At 5 a third tap buys nothing, so 5 is the
	/// cap.
	/// </summary>
	[Fact]
	public void EnergyRefill()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("EnergyValue", 3);
		Tap("add energy");
		Buy("buy energy", "EnergyValue", 1, "Gold", 2);
		Buy("buy energy", "EnergyValue", 1, "Gold", 2);
		Buy("buy energy", "EnergyValue", 0, "Gold", 0);
		Tap("close");
		Assert.False(Play.Shows("energyBg"));
	}
	/// <summary>
	/// Health packs of 1, 2, 5, 10, 15 and 20 cost 1, 2, 4, 8, 12 and 15 Gold, and the six ammo
	/// offers cost 1 to 6 Gold. Gold packs of 1, 5 and 10 cost 100, 300 and 500 Cash. The gold tab
	/// is the last, since it has no next button.
	/// </summary>
	[Fact]
	public void StoreOffersAndTabs()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Gold", 100);
		PlayerPrefs.SetInt("Cash", 900);
		Tap("store");
		int[] health = { 1, 2, 5, 10, 15, 20 }, ammo = { 30, 60, 100, 120, 150, 200 }, price = { 1, 2, 4, 8, 12, 15 };
		for (int i = 0; i < 6; i++) Buy("health " + health[i], "HealthPacks", health[i], "Gold", price[i]);
		Tap("next");
		for (int i = 0; i < 6; i++) Buy("ammo " + ammo[i], "AmmoPacks", ammo[i], "Gold", i + 1);
		Tap("next");
		Assert.False(Play.Shows("next"));
		Buy("gold 1", "Gold", 1, "Cash", 100);
		Buy("gold 5", "Gold", 5, "Cash", 300);
		Buy("gold 10", "Gold", 10, "Cash", 500);
		Tap("back");
		Assert.True(Play.Shows("AmmoBg"));
		Tap("close store");
		Assert.True(Play.Shows("open level"));
	}
	/// <summary>
	/// Index 0 of each on/off pair is sound and index 1 is music, and turning both off mutes
	/// AudioListener. Low, medium and high store Sensitivity 0, 1 and 2.
	/// </summary>
	[Fact]
	public void SettingsToggles()
	{
		Play.Scene(0);
		Tap("settings");
		Tap("off");
		Tap("off", 1);
		Assert.Equal((0, 0, 0f), (Play.Pref("Sound"), Play.Pref("Music"), AudioListener.volume));
		Tap("on");
		Tap("on", 1);
		Assert.Equal((1, 1, 1f), (Play.Pref("Sound"), Play.Pref("Music"), AudioListener.volume));
		Tap("low");
		Assert.Equal(0, Play.Pref("Sensitivity"));
		Tap("high");
		Assert.Equal(2, Play.Pref("Sensitivity"));
		Tap("medium");
		Assert.Equal(1, Play.Pref("Sensitivity"));
		Tap("close");
		Assert.True(Play.Shows("play"));
	}
	/// <summary>
	/// "exit no" returns to the menu without quitting. "exit yes" asks to quit and sets
	/// Authenticated and A to 0.
	/// </summary>
	[Fact]
	public void ExitDialog()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Authenticated", 1);
		PlayerPrefs.SetInt("A", 1);
		Play.Key(KeyCode.Escape);
		Tap("exit no");
		Assert.True(Play.Shows("play"));
		Assert.False(Engine.QuitRequested);
		Play.Key(KeyCode.Escape);
		Tap("exit yes");
		Assert.True(Engine.QuitRequested);
		Assert.Equal(new[] { 0, 0 }, Prefs("Authenticated A"));
	}
	/// <summary>
	/// Each button opens its web page, which the engine logs as a url line. Only the fixed start of
	/// each address is checked.
	/// </summary>
	[Fact]
	public void MoreGamesAndShareLinks()
	{
		Play.Scene(0);
		Tap("more games");
		Assert.True(Play.Logged("url: https://play.google.com/store/apps/developer?id="));
		Tap("share");
		Assert.True(Play.Logged("url: http://www.facebook.com/sharer.php?u="));
	}
	/// <summary>
	/// With both audio strings set to "False", the music source is disabled and the volume is 0.
	/// This menu seeds 1 energy, 10000 Gold, 1000000 Cash and gun 0. The third level button picks
	/// level 3 for play.
	/// </summary>
	[Fact]
	public void UpgradeMenuStartAndPlay()
	{
		menuwithupgradegunoptionsetc m = Upgrade(() => { PlayerPrefs.SetString("MusicOn", "False"); PlayerPrefs.SetString("SoundOn", "False"); });
		Assert.Equal((false, 0f), (m.music.enabled, AudioListener.volume));
		Assert.Equal(new[] { 1, 10000, 1000000, 0 }, Prefs("EnergyValue Gold Cash Guns"));
		Tap("level|music on", 2);
		Play.Click("play");
		Assert.Equal(3, Application.loadedLevel);
	}
	/// <summary>
	/// The first gun shows as equipped, and after two Next presses no buy button is shown. Back
	/// returns to gun 1, which costs 500 Gold (gunPrice[1]) and is then equipped. Its upgrade costs
	/// 200 Gold (gunUpgradePrice[1]) and leaves Guns unchanged.
	/// </summary>
	[Fact]
	public void UpgradeMenuGunStore()
	{
		Upgrade();
		Tap("store");
		Assert.True(Play.Shows("Already Equipped"));
		Tap("Next");
		Tap("Next");
		Assert.False(Play.Shows("Buy this Gun"));
		Tap("Back");
		Buy("Buy this Gun", "Guns", 1, "Gold", 500);
		Assert.True(Play.Shows("Already Equipped"));
		Tap("upgrade");
		Buy("upgrade buy", "Guns", 0, "Gold", 200);
		Tap("upgrade back");
		Assert.True(Play.Shows("gun 1"));
	}
	/// <summary>
	/// Four energy cost 150 Gold here. In settings, "help|music off" and "sound off" turn music and
	/// sound off and store "False", and the paired buttons turn them back on. On the main panel the
	/// first style opens help, which a key press closes.
	/// </summary>
	[Fact]
	public void UpgradeMenuEnergySettingsHelpExitLinks()
	{
		menuwithupgradegunoptionsetc m = Upgrade();
		Tap("energy|back");
		Buy("buy energy", "EnergyValue", 4, "Gold", 150);
		Tap("close");
		Tap("settings");
		Tap("help|music off");
		Tap("sound off");
		Assert.Equal((false, 0f, "False"), (m.music.enabled, AudioListener.volume, PlayerPrefs.GetString("MusicOn")));
		Tap("level|music on");
		Tap("packs|sound on");
		Assert.Equal((true, 1f, "True"), (m.music.enabled, AudioListener.volume, PlayerPrefs.GetString("SoundOn")));
		Tap("energy|back");
		Tap("help|music off");
		Assert.True(Play.Shows("helpImage"));
		Play.Key(KeyCode.A);
		Engine.Frame();
		Assert.False(Play.Shows("helpImage"));
		Tap("more games");
		Tap("share");
		Assert.True(Play.Logged("url: more-games") && Play.Logged("9nblggh1zs34&id"));
		Play.Key(KeyCode.Escape);
		Tap("exit no");
		Assert.True(Play.Shows("play"));
		Play.Key(KeyCode.Escape);
		Tap("exit yes");
		Assert.True(Engine.QuitRequested);
	}
	[Fact]
	public void StoreBuysGunsAndHealthPacks()
	{
		StoreScene();
		Assert.Equal(30000, Play.Pref("Cash"));
		Tap("Guns");
		Assert.True(Play.Shows("Already Equipped"));
		Tap("Next");
		Buy("Buy this Gun", "Guns", 1, "Cash", 10000);
		Tap("BacktoMenu");
		Tap("HealthPacks");
		Tap("Next");
		Buy("Buy 10 HealthPacks for 900", "HealthPacks", 10, "Cash", 900);
		Tap("BacktoMenu");
		Assert.True(Play.Shows("Start Mission"));
	}
	/// <summary>
	/// Every purchase fails when money is short. That covers 1 Gold against 2-Gold packs and
	/// energy, and 99 Cash against the 100-Cash gold pack. It also covers 149 Gold against 150-Gold
	/// energy and the 500-Gold gun, and 99 Gold against the 200-Gold upgrade. In Store, 499 Cash
	/// cannot buy the 10000 gun or 5 packs for 500. Each failure logs its message, and no pref
	/// changes.
	/// </summary>
	[Fact]
	public void TooLittleGoldOrCashBuysNothing()
	{
		Play.Scene(0);
		PlayerPrefs.SetInt("Gold", 1);
		PlayerPrefs.SetInt("Cash", 99);
		Tap("store");
		Buy("health 2", "HealthPacks", 0, "Gold", 0);
		Tap("next");
		Buy("ammo 60", "AmmoPacks", 0, "Gold", 0);
		Tap("next");
		Buy("gold 1", "Gold", 0, "Cash", 0);
		Tap("add energy");
		Buy("buy energy", "EnergyValue", 0, "Gold", 0);
		Upgrade();
		PlayerPrefs.SetInt("Gold", 149);
		Tap("energy|back");
		Buy("buy energy", "EnergyValue", 0, "Gold", 0);
		Tap("close");
		Tap("store");
		Tap("Next");
		Buy("Buy this Gun", "Guns", 0, "Gold", 0);
		Tap("Back");
		Tap("upgrade");
		PlayerPrefs.SetInt("Gold", 99);
		Buy("upgrade buy", "Guns", 0, "Gold", 0);
		Assert.True(Play.Logged("Insufficient Amount") && Play.Logged("Not Sufficent Gold"));
		StoreScene();
		PlayerPrefs.SetInt("Cash", 499);
		Tap("Guns");
		Tap("Next");
		Buy("Buy this Gun", "Guns", 0, "Cash", 0);
		Tap("BacktoMenu");
		Tap("HealthPacks");
		Buy("Buy 5 HealthPacks for 500", "HealthPacks", 0, "Cash", 0);
		Assert.True(Play.Logged("Insufficient Amount") && Play.Logged("Not Sufficient Amount"));
	}
}
