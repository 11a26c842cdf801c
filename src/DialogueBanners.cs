/*
 * Loads one promotion dialog banner image from the URL stored in preferences for slot itemNumber,
 * and opens that slot's store link when clicked. If the slot's store URL equals this app's own id,
 * slot 7's image and link are used instead, so the app does not show itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.NetworkInformation;
using UnityEngine.EventSystems;

public class DialogueBanners : MonoBehaviour {
	public int itemNumber;
	public Image myBanner;
	
	/// <summary>
	/// Set by ChangeIcon and read by ImageClicked, so the link that opens matches the image shown.
	/// </summary>
	bool same;
	WWW www;
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
			ChangeIcon();
	}
	
	// Update is called once per frame
	void Update () {
		 }
	void ChangeIcon()
	{
		same = false;

		if(PlayerPrefs.GetString("Dialog"+itemNumber+"BannerStoreUrl") == AdsIds.appId)
		{
			same = true;
		}

		if(!same)
		{
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Dialog" + itemNumber + "BannerImageUrl")));
		}else{

			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Dialog7BannerImageUrl")));
		}
	}
	
	public void ImageClicked () {
		if(!same)
		{
		Application.OpenURL (PlayerPrefs.GetString ("Dialog" + itemNumber + "BannerStoreUrl"));
		}else{

		Application.OpenURL(PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
		}
	}
	
	IEnumerator downloadImg (string url) {
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		// On a failed download the banner keeps its current sprite.
		if (www.error != null)
			yield break;
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		myBanner.overrideSprite = image;
	}
}
