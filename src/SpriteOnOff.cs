/*
 * Blinks this object's SpriteRenderer, or its UI Image when there is no SpriteRenderer, in a loop
 * started on each enable. Alternatively it leaves the blinking to clicks, which toggle the sprite
 * once per call.
 */
using UnityEngine;
using System.Collections;

public class SpriteOnOff : MonoBehaviour {

	public bool onOffRandomly ;
	public bool OnOffOnClick ;
	[Range (0.0f, 5.0f)]
	public float onOffAfterTime = 1.0f ;
	public float minRange = 0.2f ;
	public float maxRange = 0.8f ;
	// Use this for initialization
	void OnEnable () {

		if (onOffRandomly) {
			// Each enable picks a new pause time between minRange and maxRange, so blinking
			// objects fall out of step.
			onOffAfterTime = UnityEngine.Random.Range(minRange,maxRange) ;
		}

		if (!OnOffOnClick) {
			StartCoroutine (ChangeSprite ());
		}


	}

	/// <summary>
	/// Each pass flips the renderer and then waits 0.3 s, and a pass that hides it also waits
	/// onOffAfterTime first. With onOffAfterTime 1.0, for example, the object is hidden for 1.3 s
	/// and shown for 0.3 s.
	/// </summary>
	public IEnumerator ChangeSprite(){

		while(true) {
		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			if (!gameObject.GetComponent<SpriteRenderer>().enabled) {
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
			}

				else{
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
					yield return new WaitForSeconds(onOffAfterTime);

				}

		} else {
			if (!gameObject.GetComponent<UnityEngine.UI.Image>().enabled) {
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
			} else {
				gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				yield return new WaitForSeconds(onOffAfterTime);

			}
		}
		 yield return new WaitForSeconds(0.3f);
	}
}

	/// <summary>
	/// Only a SpriteRenderer is toggled; an object that has only a UI Image is left as it is.
	/// </summary>
	public void OnClickSpriteOnOff(){
		if (gameObject.GetComponent<SpriteRenderer>() != null) {
			if (!gameObject.GetComponent<SpriteRenderer>().enabled) {
				gameObject.GetComponent<SpriteRenderer>().enabled = true;
			} else {
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}



}
