/*
 * Play button for the C game: a tap on the given layer shows the objects in arr and hides this
 * button's parent.
 */
using UnityEngine;

public class CPlay : MonoBehaviour
{
	public GameObject[] arr;
	public LayerMask lay;
	// Use this for initialization
	void Start ()
	{	
	}
	
	void Update ()
	{
		if (!CCAppController.backScreen) {
			if (Utility.isClicked_2Dlayer (GetComponent<Collider2D> (), lay)) {
				if (CCAppController.volume) {
					// The arr objects are only shown when volume is on. The parent is hidden
					// either way.
					for (int i = 0; i < arr.Length; i++) {
						arr [i].SetActive (true);
					}
				}
				gameObject.transform.parent.gameObject.SetActive (false);				
			}
		}
	}
}
