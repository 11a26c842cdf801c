/*
 * Drives the game's ad, promotion and rewarded-video components through the host, using World's
 * helpers to make objects, load scenes and search the log. Each test sets statics and PlayerPrefs
 * first, then steps frames or seconds with Host.Frame and Host.Run. It then checks the log lines,
 * the stored prefs and the state of the objects. Timings are asserted from both sides, for example
 * nothing at 2.9 s and something by 3.1 s, so each one pins a window rather than an exact frame.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdTests : World
{
	static string Url(string name, int width = 0, int height = 0, string text = null)
	{
		string path = Path.Combine(Path.GetTempPath(), "game-tests-" + name);
		if (text != null) File.WriteAllText(path, text);
		else File.WriteAllBytes(path, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R',
			0, 0, 0, (byte)width, 0, 0, 0, (byte)height });
		return new Uri(path).AbsoluteUri;
	}

	/// <summary>
	/// The statics are set before the component is made so they are in place when it starts in the
	/// frame that follows; the asserted log line "b Leaderboard TopLeft" depends on them.
	/// </summary>
	static AdMob AdMobStarted()
	{
		AdMob.bannerID = "b";
		AdMob.interstitialID = "i";
		AdMob.bannerSize = BannerSize.Leaderboard;
		AdMob.bannerPosition = BannerPosition.TopLeft;
		var ads = Make<AdMob>("AdMob");
		Host.Frame();
		return ads;
	}

	[Fact]
	public void AdMobRequestsShowsAndHidesItsAds()
	{
		// With RemoveAds set to 1, starting the component must log nothing at all.
		PlayerPrefs.SetInt("RemoveAds", 1);
		AdMobStarted();
		Assert.Empty(Host.log);
		PlayerPrefs.SetInt("RemoveAds", 0);
		AdMob ads = AdMobStarted();
		Assert.True(Logged("AdMob banner shown: b Leaderboard TopLeft") && Logged("HandleAdLoaded") && Logged("HandleInterstitialLoaded"));
		Assert.True(AdMob.IsInterstitialReady());
		// With fill off, the reload that follows showing the interstitial fails with "No fill", so
		// the ad is no longer ready.
		InterstitialAd.fill = false;
		AdMob.ShowInterstitial();
		Assert.True(Logged("AdMob interstitial shown: i") && Logged("HandleInterstitialOpened") && Logged("HandleInterstitialClosed"));
		Assert.True(Logged("HandleInterstitialFailedToLoad event received with message: No fill"));
		Assert.False(AdMob.IsInterstitialReady());
		// Turning fill back on does not make the ad ready at once: the next check is expected
		// false and the one after it true.
		InterstitialAd.fill = true;
		Assert.False(AdMob.IsInterstitialReady());
		Assert.True(AdMob.IsInterstitialReady());
		AdMob.HideBanner();
		AdMob.DestroyBanner();
		Assert.True(Logged("AdMob banner hidden") && Logged("AdMob banner destroyed"));
		Load("MainMenu");
		// Implicit bool of a Unity object, true only while it is not destroyed, so the AdMob
		// object must survive the scene load.
		Assert.True(ads);
	}

	ChartBoostGeneric Chartboosts(ChartBoostGeneric.CallType type) => Make<ChartBoostGeneric>("CB", c => c.CallTypeName = type);

	/// <summary>
	/// Deactivating and reactivating runs whatever the component does on being enabled a second
	/// time, which is how each test asks for another ad.
	/// </summary>
	static void Again(Component c)
	{
		c.gameObject.SetActive(false);
		c.gameObject.SetActive(true);
	}

	/// <summary>
	/// Last throws if no line contains " shown", so a call with no ad shown yet fails the test.
	/// </summary>
	static string LastShown() => Host.log.Last(l => l.Contains(" shown"));

	[Fact]
	public void ChartboostAndTheOtherNetworksTakeTurns()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		Chartboosts(ChartBoostGeneric.CallType.GameEnd);
		Assert.False(Chartboost.hasInterstitial(CBLocation.Static) || Logged(" shown"));
		PlayerPrefs.SetInt("RemoveAds", 0);
		AdMobStarted();
		// The private static flag is set through reflection so the main menu acts as on a first
		// visit, which delays its MainMenuStart ad.
		typeof(ChartBoostGeneric).GetField("firstTimeOnMainMenu", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		var menu = Chartboosts(ChartBoostGeneric.CallType.MainMenu);
		Assert.True(new[] { CBLocation.MainMenuStart, CBLocation.MainMenuEnd, CBLocation.Static, CBLocation.GameLoopEnd }.All(Chartboost.hasInterstitial));
		// Nothing at 2.9 s but shown by 3.1 s, so the first-visit ad comes due in that window.
		Host.Run(2.9f);
		Assert.False(Logged(" shown: MainMenuStart"));
		Host.Run(0.2f);
		Assert.Equal("Chartboost interstitial shown: MainMenuStart", LastShown());
		// Selection shows Static at once, then GameLoopEnd, then an AdMob ad on the following
		// calls.
		var selection = Chartboosts(ChartBoostGeneric.CallType.Selection);
		Assert.Equal("Chartboost interstitial shown: Static", LastShown());
		Again(selection);
		Assert.Equal("Chartboost interstitial shown: GameLoopEnd", LastShown());
		Again(selection);
		Assert.StartsWith("AdMob", LastShown());
		// The menu goes MainMenuEnd, then AdMob, and two calls later the AppLovin interstitial.
		Again(menu);
		Assert.Equal("Chartboost interstitial shown: MainMenuEnd", LastShown());
		Again(menu);
		Assert.StartsWith("AdMob", LastShown());
		Again(menu);
		Again(menu);
		Assert.Equal("AppLovin interstitial shown", LastShown());
		Again(selection);
		Assert.StartsWith("AdMob", LastShown());
		// Static is expected to be cached again after the rounds above, and a GameEnd call then
		// shows GameLoopEnd.
		Assert.True(Chartboost.hasInterstitial(CBLocation.Static));
		Chartboosts(ChartBoostGeneric.CallType.GameEnd);
		Assert.Equal("Chartboost interstitial shown: GameLoopEnd", LastShown());
		var pause = Chartboosts(ChartBoostGeneric.CallType.Pause);
		Assert.StartsWith("AdMob", LastShown());
		// Showing with fill off drops the loaded AdMob interstitial and leaves no new one, and
		// Unity Ads is made not ready, so pause falls through to AppLovin and then Vungle.
		InterstitialAd.fill = false;
		AdMob.ShowInterstitial();
		Advertisement.ready = false;
		Vungle.adAvailable = true;
		Again(pause);
		Assert.Equal("AppLovin interstitial shown", LastShown());
		Again(pause);
		Assert.StartsWith("Vungle", LastShown());
		// While the Vungle video is up, time is paused and audio muted.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void AfterAVungleVideoTheMenusPlayStillLoadsTheCar()
	{
		Sounds();
		Particles();
		InterstitialAd.fill = false;
		AdMobStarted();
		Make<VungleScript>("Vungle");
		Load("MainMenu");
		Advertisement.ready = false;
		Vungle.adAvailable = true;
		// With the flag false the menu skips the first-visit delay, so the Vungle ad shows on the
		// first Again.
		typeof(ChartBoostGeneric).GetField("firstTimeOnMainMenu", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Again(Chartboosts(ChartBoostGeneric.CallType.MainMenu));
		Assert.StartsWith("Vungle", LastShown());
		Make<MainMenuButtons>("Play").Play();
		// The car scene must load within 2.1 s of pressing Play, and the volume that Vungle muted
		// must be back at 1.
		Host.Run(2.1f);
		Assert.Equal("CarGame", Application.loadedLevelName);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void TheAdDialogDisablesTheButtonsAndSwapsTheBanner()
	{
		AdMobStarted();
		var button = new GameObject("Button").AddComponent<BoxCollider2D>();
		GameObject banner = new GameObject("Banner"), dialog = new GameObject("Dialog"), panel = Obj("Panel", dialog.transform);
		dialog.SetActive(false);
		var handler = Make<AdDialogHandler>("Handler", h => { h.Buttons = new[] { button.gameObject }; h.mainBanner = banner; h.adDialog = dialog; });
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		// Buttons are disabled at once, while the dialog appears only between 0.98 and 1.02 s
		// later and the own banner is hidden then.
		handler.ShowAdDialogHelper();
		Assert.False(button.enabled);
		Host.Run(0.98f);
		Assert.False(dialog.activeSelf);
		Host.Run(0.04f);
		Assert.True(dialog.activeSelf);
		Assert.False(banner.activeSelf);
		// Hiding re-enables the buttons at once; after 0.52 s the panel is scaled to 0, the dialog
		// is off and the banner is back.
		handler.HideAdDialogHelper();
		Assert.True(button.enabled);
		Host.Run(0.52f);
		Assert.Equal(0, panel.transform.localScale.x);
		Assert.False(dialog.activeSelf);
		Assert.True(banner.activeSelf);
		// With the promotion off, the dialog hides and later shows the AdMob banner instead of the
		// own one.
		PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
		handler.ShowAdDialogHelper();
		Host.Run(1.02f);
		Assert.True(Logged("AdMob banner hidden"));
		Host.log.Clear();
		handler.HideAdDialogHelper();
		Host.Run(0.52f);
		Assert.True(Logged("AdMob banner shown"));
	}

	/// <summary>
	/// Every "&lt;string&gt;NO&lt;/string&gt;" in the plist is replaced by the given text; the path
	/// climbs four folders from the output folder.
	/// </summary>
	static string Promotion(string swap) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/promotion.plist")).Replace("<string>NO</string>", swap);

	[Fact]
	public void GetLinkStoresThePromotionSettings()
	{
		// Unreachable network: GetLink stores "NO" without downloading.
		Application.reachability = NetworkReachability.NotReachable;
		Make<GetLink>("GetLink");
		Host.Frame();
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GetLink.ResolutionTypeName = ResolutionType.Portrait;
		GetLink.mainServerUrl = Url("promotion", text: Promotion("<integer>7</integer>"));
		var link = Make<GetLink>("GetLink");
		Host.Run(0.04f);
		Assert.Equal("7", PlayerPrefs.GetString("SwapBanners"));
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.Equal("file://STUBS/blank.png", PlayerPrefs.GetString("PortraitDialgueBanner2ImageUrl"));
		// In portrait mode no landscape keys are written.
		Assert.False(PlayerPrefs.HasKey("LandScapeBanner1ImageUrl"));
		Assert.Equal("market://details?id=com.example.promoted7", PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
		Assert.Equal("file://STUBS/blank.png", PlayerPrefs.GetString("Image7Url"));
		// A missing file makes the download fail, and the values stored before must stay as they
		// were.
		GetLink.mainServerUrl = Url("missing") + ".absent";
		GetLink.ResolutionTypeName = ResolutionType.LandScape;
		Make<GetLink>("GetLink");
		Host.Frame();
		Load("MainMenu");
		// The earlier GetLink object must survive the scene load.
		Assert.True(link);
		Assert.Equal("7", PlayerPrefs.GetString("SwapBanners"));
		Assert.False(PlayerPrefs.HasKey("LandScapeBanner1ImageUrl"));
	}

	[Fact]
	public void CheckLinkChoosesThePromotionOrAdMobsBanner()
	{
		AdMobStarted();
		Load("MainMenu");
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		PlayerPrefs.SetString("CanshowPromotionIcons", "YES");
		GameObject banner = new GameObject("Promotion"), more = new GameObject("More");
		banner.SetActive(false);
		more.SetActive(false);
		Make<CheckLink>("Check Links", c => { c.promotionBanner = banner; c.moreGames = more; });
		// After about a second the AdMob banner is hidden and moreGames shown, but the promotion
		// banner only turns on in the second that follows.
		Host.Run(1.02f);
		Assert.True(Logged("AdMob banner hidden") && more.activeSelf);
		Assert.False(banner.activeSelf);
		Host.Run(1);
		Assert.True(banner.activeSelf);
		PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
		Host.log.Clear();
		// CheckNow with the promotion off brings back the AdMob banner and keeps the promotion
		// hidden.
		GameObject.Find("Check Links").SendMessage("CheckNow");
		Assert.True(Logged("AdMob banner shown"));
		Assert.False(banner.activeSelf);
	}

	[Fact]
	public void ThePromotionBannerSwitchesAndSkipsThisApp()
	{
		AdMobStarted();
		AdsIds.appId = "market://this";
		PlayerPrefs.SetString("Banner1StoreUrl", "market://one");
		PlayerPrefs.SetString("Banner2StoreUrl", "market://two");
		PlayerPrefs.SetString("PortraitBottomBanner1ImageUrl", Url("b1", 10, 1));
		PlayerPrefs.SetString("PortraitBottomBanner2ImageUrl", Url("b2", 20, 2));
		PlayerPrefs.SetString("PortraitDialgueBanner2ImageUrl", Url("d2", 30, 3));
		PlayerPrefs.SetString("SwapBanners", "YES");
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		Make<CheckLink>("Check Links", c => { c.promotionBanner = new GameObject("P"); c.moreGames = new GameObject("M"); });
		Image bottom = Make<Image>("Bottom"), dialog = Make<Image>("Dialog");
		var banner = Make<MoreGamesBanner>("Banner", b => { b.bottomBannerImage = bottom; b.dialogBannerImage = dialog; });
		Host.Frame();
		banner.Clicked();
		Sprite old = bottom.overrideSprite;
		// Which banner comes first is not fixed, so its width (10 or 20) is read and the store URL
		// opened on click must match it.
		int first = old.texture.width;
		Assert.Equal(Host.openedURLs.Last(), first == 10 ? "market://one" : "market://two");
		Host.Run(10.04f);
		// After 10.04 s the old sprite must be destroyed and the other banner shown: its width is
		// 30 - 10 = 20 or 30 - 20 = 10.
		Assert.False(old);
		banner.Clicked();
		Assert.Equal(30 - first, bottom.overrideSprite.texture.width);
		Assert.Equal(Host.openedURLs.Last(), first == 10 ? "market://two" : "market://one");
		// About 35 s later the promotion is switched off, and 50 s after that it is on again.
		Host.Run(35);
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Host.Run(50);
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		// Banner 1 now points at this app, so every switch must land on banner 2 and its dialog
		// image, which is 3 high.
		PlayerPrefs.SetString("Banner1StoreUrl", AdsIds.appId);
		for (int i = 0; i < 2; i++)
		{
			Host.Run(10.04f);
			banner.Clicked();
			Assert.Equal("market://two", Host.openedURLs.Last());
			Assert.Equal(3, dialog.overrideSprite.texture.height);
		}
	}

	[Fact]
	public void MenuIconsAndDialogBannersLoadTheirImagesSkippingThisApp()
	{
		AdsIds.appId = "market://this";
		for (int i = 1; i <= 7; i++)
		{
			PlayerPrefs.SetString("Image" + i + "Url", Url("i" + i, i, 1));
			PlayerPrefs.SetString("Dialog" + i + "BannerImageUrl", Url("d" + i, 10 + i, 1));
			PlayerPrefs.SetString("Dialog" + i + "BannerStoreUrl", i == 3 ? AdsIds.appId : "market://" + i);
		}
		var image = Make<Image>("Icon");
		Make<MoreGamesForMenu>("Menu", m => m.promotionImage = image.gameObject);
		Host.Frame();
		// Each icon is kept for about 12 s, after which its sprite and texture must both be
		// destroyed; the width is still read from the managed object.
		int[] shown = Enumerable.Range(0, 7).Select(i => { Sprite s = image.overrideSprite; Host.Run(12.04f); Assert.False(s || s.texture); return s.texture.width; }).ToArray();
		int start = shown[0];
		// Icons cycle through six slots from a random start, for example 5, 6, 1, 2, 3, 4, 5. Slot
		// 3 shows item 7 because item 3's store URL is this app, giving 5, 6, 1, 2, 7, 4, 5.
		Assert.Equal(Enumerable.Range(0, 7).Select(i => (start - 1 + i) % 6 + 1).Select(n => n == 3 ? 7 : n), shown);
		foreach (int item in new[] { 2, 3 })
		{
			var banner = Make<DialogueBanners>("Dialog", d => { d.itemNumber = item; d.myBanner = Make<Image>("Banner"); });
			Host.Run(0.04f);
			banner.ImageClicked();
			// Item 2 shows its own 12-wide image and store; item 3 is this app, so item 7, 17
			// wide, and its store are used.
			Assert.Equal(item == 2 ? 12 : 17, banner.myBanner.overrideSprite.texture.width);
			Assert.Equal(item == 2 ? "market://2" : "market://7", Host.openedURLs.Last());
		}
	}

	/// <summary>
	/// The parent carries every input component the lock switches off, and the WatchVideoCaller is
	/// its child named after the item plus "Lock".
	/// </summary>
	static (WatchVideoCaller, GameObject, GameObject) Locked(string item)
	{
		var parent = new GameObject(item);
		parent.AddComponent<BoxCollider2D>();
		parent.AddComponent<BoxCollider>();
		parent.AddComponent<tk2dButton>();
		parent.AddComponent<Button>();
		parent.AddComponent<iTweenScaleHelper>();
		var indicator = new GameObject("Indicator");
		return (Make<WatchVideoCaller>(item + "Lock", w => w.Indicator = indicator, parent.transform), parent, indicator);
	}

	/// <summary>
	/// True only when every input component of the parent is enabled and the Button is
	/// interactable.
	/// </summary>
	static bool Unlocked(GameObject p) => p.GetComponent<BoxCollider2D>().enabled && p.GetComponent<BoxCollider>().enabled && p.GetComponent<tk2dButton>().enabled
		&& p.GetComponent<Button>().interactable && p.GetComponent<iTweenScaleHelper>().enabled;

	[Fact]
	public void ARewardedVideoUnlocksTheItem()
	{
		var (lockObj, parent, indicator) = Locked("Crown");
		lockObj.RewardedVideoAdCaller();
		Make<WatchVideo>("RewardedVideoCaller");
		Assert.False(indicator.activeSelf || parent.GetComponent<BoxCollider2D>().enabled || parent.GetComponent<BoxCollider>().enabled);
		Assert.False(parent.GetComponent<tk2dButton>().enabled || parent.GetComponent<Button>().interactable || parent.GetComponent<iTweenScaleHelper>().enabled);
		// Skipped and failed videos must leave the lock in place.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			Advertisement.result = result;
			lockObj.RewardedVideoAdCaller();
			Host.Frame();
			Assert.True(lockObj);
		}
		// A finished video unlocks the parent, shows the indicator, destroys the lock and stores 1
		// under the item name.
		Advertisement.result = ShowResult.Finished;
		lockObj.RewardedVideoAdCaller();
		Host.Frame();
		Assert.True(Unlocked(parent) && indicator.activeSelf);
		Assert.False(lockObj);
		Assert.Equal(1, PlayerPrefs.GetInt("Crown"));
		(lockObj, parent, _) = Locked("Crown");
		Host.Frame();
		Assert.True(Unlocked(parent));
		Assert.False(lockObj);
		// With RemoveAds set, the item is unlocked as soon as it is made, with no frame needed.
		PlayerPrefs.SetInt("RemoveAds", 1);
		(_, parent, _) = Locked("Ring");
		Assert.True(Unlocked(parent));
		PlayerPrefs.SetInt("RemoveAds", 0);
		Load("CMainScene");
		Make<WatchVideo>("RewardedVideoCaller");
		DProjectManager.loadSceneName = "BabyCleaning";
		MiniGame.replayTextCount = 1;
		// Through MiniGame the video loads the scene named in loadSceneName and stores 1 under
		// that name.
		Make<MiniGame>("Gate").WatchVideoCaller();
		Host.Frame();
		Assert.Equal("BabyCleaning", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("BabyCleaning"));
	}

	[Fact]
	public void AClickedAdSendsItsMessageToItsTarget()
	{
		var target = Make<Inbox>("Target");
		var ad = Make<ClickedDetactorAds>("Ad", c => { c.TragetObject = target.gameObject; c.SendMessageToTraget = "Ping"; });
		Make<ClickedDetactorAds>("Untargeted", c => c.transform.position = new Vector3(3, 0, 0));
		// The ad must have a BoxCollider2D for taps to hit, though the test adds none.
		Assert.NotNull(ad.GetComponent<BoxCollider2D>());
		Tap(Vector3.zero);
		// A tap on the untargeted ad must send nothing and must not throw, so the count stays at
		// 1.
		Tap(new Vector3(3, 0, 0));
		Assert.Equal(1, target.pings);
		Assert.False(ProjectManager.isRemoveAdsPurchased());
		PlayerPrefs.SetInt("RemoveAds", 1);
		// The purchase check reads the pref each time it is called, so setting it takes effect at
		// once.
		Assert.True(ProjectManager.isRemoveAdsPurchased());
	}
}
