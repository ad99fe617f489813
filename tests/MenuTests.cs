using UnityEngine;
using Xunit;

public class MenuTests
{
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
}
