/*
 * Resume button: a tap restores timeScale from the pause set in MultiRes and hides the pause
 * panel.
 */
using UnityEngine;

public class ToPlay : MonoBehaviour
{
	public GameObject parent;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
			// backScreen is cleared only when volume is on, but time resumes and the panel hides
			// regardless.
			if (CCAppController.volume) {
				CCAppController.backScreen = false;
			}

			Time.timeScale = 1; 
			parent.SetActive(false);
		}
	}
}
