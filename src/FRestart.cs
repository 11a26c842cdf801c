/*
 * Ends an F round by setting gameOver, keeping the higher of the best and current scores, saving
 * it, and waiting for a tap that loads scene index 4.
 */
using UnityEngine;

public class FRestart : MonoBehaviour
{
	
	void Start ()
	{		
		CCAppController.gameOver = true;
		if (CCAppController.Fhighscore < CCAppController.Fscore) {
			CCAppController.Fhighscore = CCAppController.Fscore;
		}
		PlayerPrefs.SetInt ("FHighScore", CCAppController.Fhighscore);
		PlayerPrefs.Save ();
	}
	
	void Update ()
	{
		if (!CCAppController.backScreen) {
			if (!CCAppController.chartBoostShow) {
				if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
					if (CCAppController.volume) {
						// gameOver is cleared only when volume is on. The scene loads in both
						// cases.
						CCAppController.gameOver = false;
					}
					Application.LoadLevel (4);
				}
			}
		}
	}
}
