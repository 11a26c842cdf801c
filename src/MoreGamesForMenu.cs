/*
 * Cycles a menu promotion image through icon slots 1 to 6, downloading a new image on enable and
 * every 12 seconds. When a slot's dialog store URL equals this app's id, the seventh image is
 * shown for that slot instead. Downloads are skipped once ads are removed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net.NetworkInformation;
using UnityEngine.EventSystems;

public class MoreGamesForMenu : MonoBehaviour
{
	
	/// <summary>
	/// Static, so the cycle continues across instances and re-enables instead of restarting.
	/// </summary>
	private static int currentIcon = 0;
	
	private float timer;
	private float changeIconTimer = 12f;
	
	public GameObject promotionImage;
	Image render;

	bool same;
	WWW www;
	
	void Awake()
	{
	}
	
	void OnEnable()
	{
		render = promotionImage.GetComponent<Image> ();
		ChangeIcon();
	}
	
	void Update ()
	{
		timer += Time.deltaTime;
		
		if (timer >= changeIconTimer) {
			timer = 0;
			ChangeIcon ();
		}
	}
	
	void ChangeIcon()
	{
		same = false;
		
		// Goes 1, 2 and so on up to 6, then back to 1; the first call after launch gives 1.
		if (currentIcon < 6) {
			currentIcon++;
		} else {
			currentIcon = 1;
		}

		if(PlayerPrefs.GetString("Dialog"+currentIcon+"BannerStoreUrl") == AdsIds.appId)
		{
			same = true;
			Debug.Log("Caught Same");
		}

		if(!same)
		{
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
		}else{

			Debug.Log("Get Image 7");
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));
		}
	}
	
	
	
	IEnumerator downloadImg (string url)
	{

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {

			Texture2D texture = new Texture2D (1, 1);
			WWW www = new WWW (url);
			yield return www;
			// A failed download keeps the current icon.
			if (www.error != null)
				yield break;
			www.LoadImageIntoTexture (texture);
			Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			// The last icon's sprite and texture go, as this one replaces them.
			if (render.overrideSprite != render.sprite) {
				Destroy (render.overrideSprite.texture);
				Destroy (render.overrideSprite);
			}
			render.overrideSprite = image;
		}
	}
}
