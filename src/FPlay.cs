/*
 * Play button for the F game: a tap activates the plays objects and hides this button's parent.
 */
using UnityEngine;

public class FPlay : MonoBehaviour
{
	public GameObject[] plays;

	// Use this for initialization
	void Start ()
	{		
		
	}

	void Update ()
	{
		
		if (!CCAppController.backScreen) {
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
				// The plays objects appear only when volume is on. The parent is hidden
				// regardless.
				if(CCAppController.volume){
					for (int i = 0; i < plays.Length; i++) {
						plays [i].SetActive (true);
					}
				}
				gameObject.transform.parent.gameObject.SetActive (false);	
			}
		}
	}
}
