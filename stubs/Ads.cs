// Stand-ins for the ad services: the Google Mobile Ads plugin (GoogleMobileAds.Api) and Heyzap
// (HeyzapAds, HZInterstitialAd, HZVideoAd, HZIncentivizedAd). No network: an ad loads at once
// when it has an ad unit id, a fetched Heyzap tag stays available until it is shown, and every
// show is written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
		/// <summary>
		/// For any non-empty id this logs the banner as shown at once, with no request made; the
		/// plugin loads over the network and can fail.
		/// </summary>
		public void LoadAd(AdRequest request) { if (!string.IsNullOrEmpty(adUnitId)) Engine.Write("ad: admob banner shown"); }
		public void Destroy() { Engine.Write("ad: admob banner removed"); }
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = !string.IsNullOrEmpty(adUnitId); }
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Engine.Write("ad: admob interstitial shown");
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static string PublisherId { get; private set; }
	public static void start(string publisherId, int options)
	{
		PublisherId = publisherId;
		Engine.Write("ad: heyzap started with " + publisherId);
	}

	internal static readonly HashSet<string> available = new HashSet<string>();
	/// <summary>
	/// A fetch makes the tag available at once with no request; with Heyzap the ad arrives over the
	/// network, if at all.
	/// </summary>
	internal static void Fetch(string kind, string tag) { available.Add(kind + "/" + tag); }
	internal static bool IsAvailable(string kind, string tag) { return available.Contains(kind + "/" + tag); }
	internal static void Show(string kind, string tag)
	{
		if (available.Remove(kind + "/" + tag)) Engine.Write("ad: heyzap " + kind + " shown (" + tag + ")");
	}
	internal static void Reset() { PublisherId = null; available.Clear(); }
}

public static class HZInterstitialAd
{
	public static void fetch(string tag) { HeyzapAds.Fetch("interstitial", tag); }
	public static bool isAvailable(string tag) { return HeyzapAds.IsAvailable("interstitial", tag); }
	public static void show(string tag) { HeyzapAds.Show("interstitial", tag); }
}

public static class HZVideoAd
{
	public static void fetch(string tag) { HeyzapAds.Fetch("video", tag); }
	public static bool isAvailable(string tag) { return HeyzapAds.IsAvailable("video", tag); }
	public static void show(string tag) { HeyzapAds.Show("video", tag); }
}

public static class HZIncentivizedAd
{
	public static void fetch(string tag) { HeyzapAds.Fetch("incentivized", tag); }
}
