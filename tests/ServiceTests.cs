/*
 * Checks the ad start-up and placement scripts, the remote ad configuration fetch and one
 * unsupported service client. Ad tests load the menu scene, or swap its manager for a button
 * script, and raise placement flags in player prefs. Each shown ad leaves a log line starting with
 * "ad: ", which Shown counts. The fetch test runs a local HTTP server that answers only one path,
 * so a matching account gets five codes and any other account gets a 404.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GooglePlayGames.Native;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests
{
	static int Shown() { return Engine.Log.Count(l => l.StartsWith("ad: ") && l.Contains(" shown")); }

	[Fact]
	public void InitializeSDK()
	{
		Play.Scene(0);
		Assert.True(Play.Logged("ad: heyzap started with heyzap-publisher"));
		// Ad unit IDs are stored in prefs at start; the second load shows this still happens when
		// the platform is unsupported and video ads are not ready.
		Assert.Equal("admob-interstitial", PlayerPrefs.GetString("AdmobInter"));
		Assert.Equal("admob-banner", PlayerPrefs.GetString("AdmobBanner"));
		Assert.True(Advertisement.isReady());
		Play.Scene(0, () => Advertisement.isSupported = false);
		Assert.True(Play.Logged("Platform not supported for Unity ADs"));
		Assert.False(Advertisement.isReady());
		Assert.Equal("admob-interstitial", PlayerPrefs.GetString("AdmobInter"));
	}

	[Fact]
	public void AdCallerScript()
	{
		Play.Scene(0, () =>
		{
			GameObject.Find("MenuManager").SetActive(false);
			Scenes.Add<DisplayAdsScript>(new GameObject("Buttons"));
		});
		Assert.True(Play.Logged("ad: admob banner shown"));
		// The first interstitial is expected between 1.9 and 2.1 seconds after start, not before.
		Engine.Frame(1.9f);
		Assert.False(Play.Logged("interstitial shown"));
		Engine.Frame(0.2f);
		Engine.Frame();
		Assert.Equal(1, Engine.Log.Count(l => l == "ad: admob interstitial shown"));
		Assert.Equal(0, Play.Pref("Load"));
		// Each button sets its flag pref to 1, and the next frame clears it while showing an
		// interstitial, so five buttons plus the timed one make 6.
		foreach (string b in new[] { "Load", "Pause", "Game Over", "Level Clear", "Reward Video" })
		{
			Play.Click(b);
			Assert.Equal(1, Play.Pref(b.Replace(" ", "")));
			Engine.Frame();
			Assert.Equal(0, Play.Pref(b.Replace(" ", "")));
		}
		Assert.Equal(6, Engine.Log.Count(l => l == "ad: admob interstitial shown"));
	}

	static void Flag(string flag) { PlayerPrefs.SetInt(flag, 1); Engine.Frame(); }

	[Fact]
	public void AdPlacementOrder()
	{
		// With no interstitial ID, the pause placement falls back to the video ad service. With
		// that ID also empty, game over and level clear use the default interstitial.
		Play.Scene(0, () => Play.Get<InitializeSDK>("SDK").AdmobInter = "");
		Flag("Pause");
		Assert.True(Play.Logged("ad: unity ad shown"));
		Assert.False(Play.Logged("interstitial shown"));
		Play.Scene(0, () => { InitializeSDK s = Play.Get<InitializeSDK>("SDK"); s.AdmobInter = s.UnityID = ""; });
		Flag("GameOver");
		Flag("LevelClear");
		Assert.Equal(2, Engine.Log.Count(l => l == "ad: heyzap interstitial shown (default)"));
		HZInterstitialAd.show("default");
		Flag("RewardVideo");
		Assert.True(Play.Logged("ad: heyzap video shown (default)"));
		int n = Shown();
		string[] flags = { "Load", "Pause", "GameOver", "LevelClear", "RewardVideo" };
		// Raising all five flags in one frame shows only one more ad but clears every flag.
		foreach (string f in flags) PlayerPrefs.SetInt(f, 1);
		Engine.Frame();
		Assert.Equal(n + 1, Shown());
		Assert.All(flags, f => Assert.Equal(0, Play.Pref(f)));
	}

	static void Fetch(string server, string account)
	{
		Play.Only<DB>(db =>
		{
			db.DefaultPause = 2;
			db.DefaultReward = 4;
			dataFetchScript f = Scenes.Add<dataFetchScript>(new GameObject("Fetch"));
			f.configServer = server;
			f.Account = account;
			f.gameAbbrev = "sniper";
		});
		// Polls up to 500 times, about 5 seconds, sleeping so the real HTTP fetch can finish, and
		// stops at the first log line mentioning Connection.
		for (int i = 0; i < 500 && !Play.Logged("Connection"); i++) { Thread.Sleep(10); Engine.Frame(); }
	}

	static string Server(out HttpListener listener)
	{
		// Binding port 0 lets the system pick a free port, which is released at once so the HTTP
		// listener can claim it.
		TcpListener t = new TcpListener(IPAddress.Loopback, 0);
		t.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)t.LocalEndpoint).Port;
		t.Stop();
		HttpListener l = listener = new HttpListener();
		l.Prefixes.Add(url + "/");
		l.Start();
		Task.Run(() =>
		{
			while (l.IsListening)
			{
				HttpListenerContext c = l.GetContext();
				// Only account acc with abbreviation sniper builds this exact path, so a Fetch
				// with any other account gets 404.
				bool ok = c.Request.Url.PathAndQuery == "/getdata/acc.php?ID=sniper";
				c.Response.StatusCode = ok ? 200 : 404;
				byte[] body = Encoding.UTF8.GetBytes(ok ? "1,2,3,4,5" : "none");
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		});
		return url;
	}

	static readonly string[] Places = { "onLoad", "onPause", "onGameOver", "onLevelClear", "onRewardVideo" };

	[Fact]
	public void DataFetch()
	{
		string url = Server(out HttpListener l);
		try
		{
			Fetch(url, "acc");
			Assert.True(Play.Logged("Connection Successful!"));
			// Codes 1 to 5 land in the five placements in order.
			Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Places.Select(PlayerPrefs.GetString));
			Assert.True(Play.Logged("On Launch = Admob"));
			Assert.True(Play.Logged("On Pause = Heyzap Interstitial"));
			Assert.True(Play.Logged("Reward Video = Unity Ads"));
			Fetch(url, "other");
			Assert.True(Play.Logged("WWW Error: 404"));
			// On the 404, pause and reward take the DB defaults 2 and 4 and the rest become 0, so
			// the reward video moves from code 5 to code 4.
			Assert.Equal(new[] { "0", "2", "0", "0", "4" }, Places.Select(PlayerPrefs.GetString));
			Assert.True(Play.Logged("Reward Video = Heyzap Video"));
		}
		finally { l.Close(); }
	}

	[Fact]
	public void UnsupportedAppStateClient()
	{
		UnsupportedAppStateClient c = new UnsupportedAppStateClient("no app state here");
		// Both operations throw with the message given to the constructor, and a null message is
		// rejected at construction.
		Assert.Equal("no app state here", Assert.Throws<NotSupportedException>(() => c.LoadState(0, null)).Message);
		Assert.Equal("no app state here", Assert.Throws<NotSupportedException>(() => c.UpdateState(1, new byte[1], null)).Message);
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}
}
