// Stand-ins for the ad SDKs: Google Mobile Ads (GoogleMobileAds.Api), Chartboost (ChartboostSDK),
// AppLovin, Vungle and Unity Ads (UnityEngine.Advertisements). No network: an ad is there once the
// game asked that network to cache, preload or load it, and showing it logs the network and the
// placement and uses it up. The static fields named as a test's are only set by a test's own call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		readonly string name;
		AdSize(string name) { this.name = name; }
		public static readonly AdSize Banner = new AdSize("Banner"), SmartBanner = new AdSize("SmartBanner"),
			MediumRectangle = new AdSize("MediumRectangle"), IABBanner = new AdSize("IABBanner"), Leaderboard = new AdSize("Leaderboard");
		public override string ToString() => name;
	}

	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		readonly string description;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { description = adUnitId + " " + size + " " + position; }

		public void LoadAd(AdRequest request)
		{
			Debug.Log("AdMob banner shown: " + description);
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public void Hide() => Debug.Log("AdMob banner hidden: " + description);
		public void Destroy() => Debug.Log("AdMob banner destroyed: " + description);
	}

	public class InterstitialAd
	{
		/// <summary>A test's: false makes every load fail.</summary>
		public static bool fill = true;
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		internal static void Reset() => fill = true;

		public void LoadAd(AdRequest request)
		{
			loaded = fill;
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Debug.Log("AdMob interstitial shown: " + adUnitId);
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public static readonly CBLocation MainMenuStart = new CBLocation("MainMenuStart"), MainMenuEnd = new CBLocation("MainMenuEnd"),
			Static = new CBLocation("Static"), GameLoopEnd = new CBLocation("GameLoopEnd");
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
		internal static void Reset() => cached.Clear();
		public static bool hasInterstitial(CBLocation location) => cached.Contains(location);
		public static void cacheInterstitial(CBLocation location) => cached.Add(location);

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) Debug.Log("Chartboost interstitial shown: " + location);
		}
	}
}

public static class AppLovin
{
	static bool preloaded;
	internal static void Reset() => preloaded = false;
	public static bool HasPreloadedInterstitial() => preloaded;
	public static void PreloadInterstitial() => preloaded = true;

	public static void ShowInterstitial()
	{
		if (!preloaded) return;
		preloaded = false;
		Debug.Log("AppLovin interstitial shown");
	}
}

public static class Vungle
{
	/// <summary>Vungle has no ad; a test's call may give it one.</summary>
	public static bool adAvailable;
	/// <summary>Raised a frame after a video is shown, when it has finished.</summary>
	public static event Action videoFinished;
	internal static void Reset() => adAvailable = false;
	public static bool isAdvertAvailable(string placementID) => adAvailable;

	public static void playAd(string placementID)
	{
		if (!adAvailable) return;
		adAvailable = false;
		Debug.Log("Vungle video shown: " + placementID);
		Host.nextFrame.Add(() => videoFinished?.Invoke());
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		/// <summary>A test's: whether a video is ready, and how a shown one ends.</summary>
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		internal static void Reset()
		{
			ready = true;
			result = ShowResult.Finished;
		}

		public static bool IsReady() => ready;
		public static bool IsReady(string placementId) => ready;
		public static void Show() => Show("video", null);

		public static void Show(string placementId, ShowOptions options)
		{
			if (!ready) return;
			Debug.Log("Unity Ads video shown: " + placementId);
			options?.resultCallback?.Invoke(result);
		}
	}
}
