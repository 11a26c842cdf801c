using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Static ad holder kept across scene loads, so bannerID, interstitialID, bannerSize and
/// bannerPosition must be set before Start runs.
/// </summary>
public class AdMob : MonoBehaviour
{

	private static BannerView bannerView;
	private static InterstitialAd interstitial;
	public static string bannerID;
	public static string interstitialID;
	public static BannerSize bannerSize;//used only for banner ad
	public static BannerPosition bannerPosition;//used only for banner ad
	private static AdSize adSize;//used only for banner ad
	private static AdPosition adPosition;//used only for banner ad
	private static string outputMessage = string.Empty;


	public static string OutputMessage
	{
		set { outputMessage = value; }
	}
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(this.gameObject);
		#region banner ads
		// A position or size value with no case here leaves the field at its default.
		switch (bannerPosition)
		{
			case BannerPosition.Bottom: adPosition = AdPosition.Bottom; break;
			case BannerPosition.Top: adPosition = AdPosition.Top; break;
			case BannerPosition.TopLeft: adPosition = AdPosition.TopLeft; break;
			case BannerPosition.TopRight: adPosition = AdPosition.TopRight; break;
			case BannerPosition.BottomLeft: adPosition = AdPosition.BottomLeft; break;
			case BannerPosition.BottomRight: adPosition = AdPosition.BottomRight; break;
			case BannerPosition.Center: adPosition = AdPosition.Center; break;
		}
		switch (bannerSize)
		{
			case BannerSize.Banner: adSize = AdSize.Banner; break;
			case BannerSize.SmartBanner: adSize = AdSize.SmartBanner; break;
			case BannerSize.MediumRectangle: adSize = AdSize.MediumRectangle; break;
			case BannerSize.IABBanner: adSize = AdSize.IABBanner; break;
			case BannerSize.Leaderboard: adSize = AdSize.Leaderboard; break;
		}

		#endregion
		// A missing RemoveAds key reads as 0, so ads are requested. Any other value requests
		// nothing and leaves bannerView and interstitial null for the static calls below.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			RequestBanner ();
			RequestInterstitial ();
		}
	}

	void Update()
	{
	}

	public static void RequestBanner()
	{
		#region banner ad request
		string adUnitId = bannerID;

		// Create a banner with the configured size and position, in place of the last one.
		if (bannerView != null)
			DestroyBanner();
		bannerView = new BannerView(adUnitId, adSize, adPosition);

		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		bannerView.OnAdOpening += HandleAdOpened;
		bannerView.OnAdClosed += HandleAdClosed;
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
		#endregion
	}

	private static void RequestInterstitial()
	{
		#region interstitial ad request
		string adUnitId = interstitialID;

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.OnAdOpening += HandleInterstitialOpened;
		interstitial.OnAdClosed += HandleInterstitialClosed;
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
		#endregion
	}


	private static AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
				.Build();
	}

	public static bool IsInterstitialReady()
	{
		// When the ad is not loaded, a new request starts and the caller gets false this time.
		if (interstitial.IsLoaded())
		{
			return true;
		}
		else
		{

			RequestInterstitial();
			return false;
		}
	}
	/// <summary>
	/// A fresh interstitial is requested right after showing, replacing the reference to the one
	/// just shown.
	/// </summary>
	public static void ShowInterstitial()
	{
		interstitial.Show();
		RequestInterstitial();
	}

	public static void HideBanner()
	{
		bannerView.Hide();
	}

	public static void DestroyBanner()
	{
		bannerView.Destroy();
	}

	#region banner ads handlers
	// Called when an ad request has successfully loaded.
	private static void HandleAdLoaded(object sender, System.EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	// Called when an ad request failed to load.
	private static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: "
								+ args.Message);
	}

	// Called when an ad is clicked.
	private static void HandleAdOpened(object sender, System.EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	private static void HandleAdClosing(object sender, System.EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	// Called when the user returned from the app after an ad click.
	private static void HandleAdClosed(object sender, System.EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	// Called when the ad click caused the user to leave the application.
	private static void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleAdLeftApplication event received");

	}
	#endregion

	#region interstitial ads handlers
	// Called when an ad request has successfully loaded.
	private static void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	// Called when an ad request failed to load.
	private static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
						+ args.Message);
	}

	// Called when an ad is clicked.
	private static void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	private static void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	// Called when the user returned from the app after an ad click.
	private static void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	// Called when the ad click caused the user to leave the application.
	private static void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");

	}
	#endregion
}
