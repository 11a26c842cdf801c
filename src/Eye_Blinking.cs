/*
 * Blinks an object by toggling its SpriteRenderer, or its UI Image when there is no
 * SpriteRenderer, in an endless loop started each time the object is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Eye_Blinking : MonoBehaviour {

	// Use this for initialization
	
	void OnEnable ()
	{
		StartCoroutine (Eye_Blink ());
	}
	
	public IEnumerator Eye_Blink ()

	{
		while (true)
		{
			if( gameObject.GetComponent<SpriteRenderer>()!=null)
			{
				if(!gameObject.GetComponent<SpriteRenderer>().enabled)
				{
					// The image stays off for 1 to 2 s before it is shown again, then stays on for
					// 0.4 to 0.6 s before it hides.
					yield return new WaitForSeconds (Random.Range (1f, 2f));
					gameObject.GetComponent<SpriteRenderer>().enabled = true;
				}
				else
				{
					yield return new WaitForSeconds (Random.Range (0.4f, 0.6f));
					gameObject.GetComponent<SpriteRenderer>().enabled = false;
				}
			}
			else
			{
				if(!gameObject.GetComponent<UnityEngine.UI.Image>().enabled)
				{
					yield return new WaitForSeconds (Random.Range (1f, 2f));
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
				}
				else
				{
					yield return new WaitForSeconds (Random.Range (0.4f, 0.6f));
					gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
				}
			}
		}

	}
}
