/*
 * One second after the scene starts, unless ads are removed, shows either the promotion banner or
 * an AdMob banner, depending on the "CanShowPromotionBanner" preference.
 */
using UnityEngine;

public class CheckLink : MonoBehaviour {

	public GameObject moreGames;
	public GameObject promotionBanner;

	// Use this for initialization
	void Start () {
		Invoke("CheckNow" , 1f);
	}

	/// <summary>
	/// Also run again by name from MoreGamesBanner whenever it flips the banner preference.
	/// </summary>
	void CheckNow()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0) {

			if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES") {
				AdMob.HideBanner ();
				// The promotion banner appears a further second after the AdMob banner is hidden.
				Invoke ("ShowPromotionBanner", 1f);
				} else {
				AdMob.RequestBanner ();
				promotionBanner.SetActive (false);
			}

			// The more-games object is shown only in level 1.
			if (PlayerPrefs.GetString("CanshowPromotionIcons") == "YES"  && Application.loadedLevel == 1)
			{
				moreGames.SetActive (true);
			}
		}
	}

	void ShowPromotionBanner()
	{
		promotionBanner.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
