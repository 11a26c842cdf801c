/*
 * Rotates between two promotion banners, downloading each image from URLs saved in PlayerPrefs and
 * opening the matching store link on click. On enable, and then every 10 seconds, ChangeIcon
 * advances the shared banner index. Links marks which slot points at this app, and DownloadImage
 * fetches the other slot's images for the current orientation. When "SwapBanners" is "YES", every
 * fifth change also toggles the "CanShowPromotionBanner" preference and asks CheckLink to reapply
 * it. Nothing is done once ads are removed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.NetworkInformation;
using UnityEngine.EventSystems;

public class MoreGamesBanner : MonoBehaviour
{
	
	/// <summary>
	/// Static, so all instances and later scenes continue the same 1, 2, 1, 2 order.
	/// </summary>
	private static int currentBanner = 0;
	public ResolutionType ResolutionTypeName;
	
	/// <summary>
	/// Stays 0 until Links finds a slot whose store URL equals this app's id; 1 or 2 then forces
	/// the other slot.
	/// </summary>
	int sameNumber;
	
	private float timer;
	private float changeIconTimer = 10f;
	

	public Image bottomBannerImage;
	public Image dialogBannerImage;
	

	/// <summary>
	/// Counted per instance: the change that reaches 5 turns the promotion banner off, and the one
	/// that reaches 10 turns it on and restarts the count.
	/// </summary>
	int count = 0;
	bool same;
	WWW www;
	
	string swapable="NO";
	
	void Awake()
	{
	}
	
	void OnEnable()
	{				if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
		{
			swapable = PlayerPrefs.GetString ("SwapBanners");
			ChangeIcon ();
		}
	}
	
	void Update ()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
		{
			timer += Time.deltaTime;
		
			if (timer >= changeIconTimer) {
				timer = 0;
				ChangeIcon ();
			}
		}
	}
	
	void ChangeIcon()
	{

		if (swapable == "YES") {
			count++;
			if (count == 5) {

				PlayerPrefs.SetString("CanShowPromotionBanner","NO");

				// Relies on a scene object named "Check Links" that carries CheckLink.
				GameObject.Find ("Check Links").GetComponent<CheckLink> ().SendMessage ("CheckNow");

			}
			if (count == 10) {
				PlayerPrefs.SetString("CanShowPromotionBanner","YES");
				count = 0;
				GameObject.Find ("Check Links").GetComponent<CheckLink> ().SendMessage ("CheckNow");
			}
		}
		

		// From 0 the first call gives 1; after 2 it wraps back to 1.
		if (currentBanner < 2) {
			currentBanner++;
		} else {
			currentBanner = 1;
		}
		
		Links ("Banner", 2, "StoreUrl");

		switch (ResolutionTypeName) {
		case ResolutionType.Portrait: {

			DownloadImage("PortraitBottomBanner","ImageUrl", bottomBannerImage);
			DownloadImage("PortraitDialgueBanner","ImageUrl", dialogBannerImage);
		
			break;
		}
		case ResolutionType.LandScape: {
			
			// In landscape, both images come from the same LandScapeBanner key.
			DownloadImage("LandScapeBanner","ImageUrl", bottomBannerImage);			
			DownloadImage("LandScapeBanner","ImageUrl", dialogBannerImage);
			
			break;
		}
		}


	}
	
	
	public void Clicked ()
	{
		Application.OpenURL (PlayerPrefs.GetString ("Banner"+currentBanner+"StoreUrl"));
		
	}

	void DownloadImage(string before, string after ,Image img)
	{

		string str;
		// If slot 1 is this app's own link, slot 2 is shown, and the reverse. currentBanner is set
		// to match, so Clicked opens the store page of the banner on screen.
		if (sameNumber == 1) {
			str = before + 2 + after;
			currentBanner = 2;
		} else if (sameNumber == 2) {
			str = before + 1 + after;
			currentBanner = 1;
		} else {
			str = before + currentBanner + after;
		}

		str = PlayerPrefs.GetString (str);
		
		StartCoroutine (downloadImg (str,img));
	}
	void Links (string before, int count, string after)
	{
		for (int i = 1; i <= count; i++) {
			
			if (PlayerPrefs.GetString (before + i + after) == AdsIds.appId) {
				sameNumber = i;
			}
		}
	}
	
	IEnumerator downloadImg (string url , Image img)
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {

			Texture2D texture = new Texture2D (1, 1);
			WWW www = new WWW (url);
			yield return www;
			if (www.error != null)
				yield break;
			www.LoadImageIntoTexture (texture);
			Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			// The last download's sprite and texture go, as this one replaces them.
			if (img.overrideSprite != img.sprite) {
				Destroy (img.overrideSprite.texture);
				Destroy (img.overrideSprite);
			}
			img.overrideSprite = image;


		}
	}


}
