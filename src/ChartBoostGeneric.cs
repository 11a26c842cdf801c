/*
 * Shows interstitial ads at the point chosen by CallTypeName, skipping everything when the
 * PlayerPrefs int "RemoveAds" is nonzero. Awake caches the four Chartboost locations, and OnEnable
 * dispatches on CallTypeName. Each path tries one network and falls back through the next when no
 * ad is ready. The static fields are shared by every instance, so main-menu and selection visits
 * across scenes steer later choices.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostGeneric : MonoBehaviour {

	public enum CallType
	{
		MainMenu,
		Selection,
		Pause,
		GameEnd
		
	}
	public CallType CallTypeName;
	/// <summary>
	/// Cleared by each MainMenu enable and set by the first Selection enable after it. Later
	/// Selection enables then show the GameLoopEnd ad instead of the Static one.
	/// </summary>
	public static bool ending;
	
	/// <summary>
	/// Static, so only the first MainMenu enable in the process takes the delayed path.
	/// </summary>
	private static bool firstTimeOnMainMenu = true;
	private static bool firstEnd = true;
	/// <summary>
	/// Seconds passed to Invoke before MainMenuDelay runs on the first main-menu visit.
	/// </summary>
	private float delay = 3f;

	
	void Awake()
	{

		// PlayerPrefs.GetInt returns 0 for a missing key, so ads stay on until "RemoveAds" is set
		// to a nonzero value.
		if (PlayerPrefs.GetInt("RemoveAds")==0)
		{	

			if(!Chartboost.hasInterstitial(CBLocation.MainMenuStart))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuStart);
			}

			if(!Chartboost.hasInterstitial(CBLocation.Static))
			{
				Chartboost.cacheInterstitial(CBLocation.Static);
			}

			if(!Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			}


			if(!Chartboost.hasInterstitial(CBLocation.MainMenuEnd))
			{
				Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);
			}


		}




	}
	void MainMenuDelay()
	{
		// If the ad is not ready after the delay, this only caches it. Nothing is shown on that
		// visit.
		if (Chartboost.hasInterstitial (CBLocation.MainMenuStart)) {
			Chartboost.showInterstitial (CBLocation.MainMenuStart);
		} else {
			Chartboost.cacheInterstitial (CBLocation.MainMenuStart);
		}

	}

	void OnEnable() 
	{

		if (PlayerPrefs.GetInt("RemoveAds")==0)
		{		


			switch (this.CallTypeName) {

			case CallType.MainMenu:
				ending = false;
				Debug.Log ("I'm from MainMenu");
				if(!firstTimeOnMainMenu)
				{
					if(Chartboost.hasInterstitial(CBLocation.MainMenuEnd)){
						Chartboost.showInterstitial(CBLocation.MainMenuEnd);
					}
					else{
						Chartboost.cacheInterstitial(CBLocation.MainMenuEnd);

						// After the Chartboost MainMenuEnd miss, the fallback order is AppLovin,
						// AdMob, Unity Ads, then Vungle. Preloading AppLovin on a miss readies it
						// for a later call.
						if (AppLovin.HasPreloadedInterstitial ()) {
							AppLovin.ShowInterstitial ();
						} else { 
							AppLovin.PreloadInterstitial ();
							if (AdMob.IsInterstitialReady()) {
								AdMob.ShowInterstitial ();
							} else { 
								if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
									UnityEngine.Advertisements.Advertisement.Show ();
								}
								else
								{
									if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
									{
										Vungle.playAd (VungleScript.vunglePlacementID);
										// The Vungle fallback freezes game time and mutes audio
										// while its ad plays.
										Time.timeScale = 0.0f;
										AudioListener.volume = 0.0f;
									}
								}
							}
						}

					}
				}
				else
				{
					Invoke("MainMenuDelay",delay);
					firstTimeOnMainMenu=false;
				}
				break;

			case CallType.Selection:
				// For example, MainMenu, Selection, Selection gives the Static ad, then
				// GameLoopEnd.
				if (!ending) {
					Selection ();
					ending = true;
				} else {
					GameEnd ();
				}

				break;

			case CallType.Pause:
				// Pause skips Chartboost entirely and starts the fallback chain at AppLovin.
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				} else { 
					AppLovin.PreloadInterstitial ();
					if (AdMob.IsInterstitialReady ()) {
						AdMob.ShowInterstitial ();
					} else { 
						if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
							UnityEngine.Advertisements.Advertisement.Show ();
						}
						else
						{
							if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
							{
								Vungle.playAd (VungleScript.vunglePlacementID);
								Time.timeScale = 0.0f;
								AudioListener.volume = 0.0f;

							}
						}
					}
				}


				break;


			case CallType.GameEnd:
				GameEnd ();



				break;


			}
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




	void Selection()
	{
		Debug.Log ("I'm from Selection");
		if(Chartboost.hasInterstitial(CBLocation.Static)){
			Chartboost.showInterstitial(CBLocation.Static);
		}
		else{
			Chartboost.cacheInterstitial(CBLocation.Static);
			// Selection and GameEnd try AdMob before AppLovin, the reverse of the MainMenu and
			// Pause order.
			if (AdMob.IsInterstitialReady ()) {
				AdMob.ShowInterstitial ();
			} else {
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				} else {
					AppLovin.PreloadInterstitial ();
					if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
						UnityEngine.Advertisements.Advertisement.Show ();
					}
					else
					{
						if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
						{
							Vungle.playAd (VungleScript.vunglePlacementID);
							Time.timeScale = 0.0f;
							AudioListener.volume = 0.0f;
						}
					}
				}
			}
		}




	}

	void GameEnd()
	{
		Debug.Log ("I'm from GameEnd");
		if(Chartboost.hasInterstitial(CBLocation.GameLoopEnd)){
			Chartboost.showInterstitial(CBLocation.GameLoopEnd);
		}else{
			Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
			if (AdMob.IsInterstitialReady ()) {
				AdMob.ShowInterstitial ();
			} else {
				if (AppLovin.HasPreloadedInterstitial ()) {
					AppLovin.ShowInterstitial ();
				} else {
					AppLovin.PreloadInterstitial ();
					if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
						UnityEngine.Advertisements.Advertisement.Show ();
					}
					else
					{
						if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
						{
							Vungle.playAd (VungleScript.vunglePlacementID);
							Time.timeScale = 0.0f;
							AudioListener.volume = 0.0f;
						}
					}
				}
			}
		}

	}

}
