/*
 * Shows and hides a pop-up ad dialog while locking the scene's buttons, and swaps the bottom
 * banner as it does so. ShowAdDialog turns off each listed button's BoxCollider2D, waits one
 * second, opens the dialog and hides the banner. HideAdDialog turns the colliders back on, shrinks
 * the dialog's first child over half a second, then closes the dialog and restores the banner. The
 * banner used is the promotion banner object when the "CanShowPromotionBanner" preference is
 * "YES", and the AdMob banner otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class AdDialogHandler : MonoBehaviour 
{
	public GameObject[] Buttons;
		public GameObject mainBanner;
	public GameObject adDialog;


	public void DisableAllButtons()
	{
		for (int i = 0; i < Buttons.Length; i++)
		{
			// Buttons without a BoxCollider2D are skipped.
			if(Buttons[i].GetComponent<BoxCollider2D>())
			{
				Buttons[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}

	public void EnableAllButons()
	{
		for (int i = 0; i < Buttons.Length; i++)
		{
			if(Buttons[i].GetComponent<BoxCollider2D>())
			{
				Buttons[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}   
	}
   
		void DestroyBanner ()
		{
			if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES") {
				Debug.Log("cross");
			mainBanner.SetActive(false);
			} else {
				AdMob.HideBanner ();
			}
		}
		 
		 void ShowBanner()
		{
			if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES") {
			mainBanner.SetActive(true);
			} else {
				AdMob.RequestBanner ();
			}
		}



	public IEnumerator ShowAdDialog()
	{
		DisableAllButtons ();
		yield return new WaitForSeconds (1f);
		adDialog.SetActive (true);
		DestroyBanner ();
	} 


	/// <summary>
	/// Starting the coroutine here is what runs it; calling ShowAdDialog on its own would only
	/// create the iterator.
	/// </summary>
	public void ShowAdDialogHelper()
	{
			StartCoroutine(ShowAdDialog());
	}


	public IEnumerator HideAdDialog()
	{
		// Buttons come back at once, before the closing animation has finished.
		EnableAllButons ();
		iTween.ScaleTo (adDialog.transform.GetChild (0).gameObject, iTween.Hash ("x", 0, "y", 0
		                                                                         ,"z", 1
		                                                                         ,"time",.5,
		                                                                         "easetype",iTween.EaseType.linear,
		                                                                         "delay",0,"looptype",iTween.LoopType.none));
		// Matches the 0.5 second tween above, so the dialog is switched off only after it has
		// shrunk.
		yield return new WaitForSeconds(.5f);
		adDialog.SetActive (false);
		ShowBanner ();
	}

	public void HideAdDialogHelper()
	{
		StartCoroutine (HideAdDialog ());
	}
}
