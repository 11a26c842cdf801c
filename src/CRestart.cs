/*
 * Ends a C round: it records game over, keeps and saves the best score, then decides whether to
 * replay or move on. A tap on the given layer loads scene index 4, unless the back screen or the
 * chartBoostShow flag is active.
 */
using UnityEngine;

public class CRestart : MonoBehaviour
{
	public LayerMask layer;

	void Start ()
	{		
		CCAppController.gameOver = true;
		if (CCAppController.Cscore > CCAppController.Chighscore) {
			CCAppController.Chighscore = CCAppController.Cscore;
		}
		// Saves the best score under the "CHighScore" key and writes it out at once with
		// PlayerPrefs.Save.
		PlayerPrefs.SetInt ("CHighScore", CCAppController.Chighscore);
		PlayerPrefs.Save ();
		ScoreCheck ();
		
	}
	
	void Update ()
	{
		if (!CCAppController.backScreen) {
			if (!CCAppController.chartBoostShow) {
				if (Utility.isClicked_2Dlayer (GetComponent<Collider2D> (), layer)) 
				{
					if (CCAppController.volume) {
						CCAppController.gameOver = false;
					}
					Application.LoadLevel (4);
				}
			}
		}
	}
	public void ScoreCheck ()
	{
		// For the "Surgery" and "BabyCleaning" targets the score is not checked and the target
		// loads immediately. For other targets, a score below requiredScore resets the C state and
		// reloads this scene.
		if (DProjectManager.loadSceneName == "Surgery" || DProjectManager.loadSceneName == "BabyCleaning") {
			SceneLoader.LoadScene (DProjectManager.loadSceneName);
		} else {			
			if (CCAppController.Cscore < DProjectManager.requiredScore) {
				DProjectManager.isReplay = true;
				Debug.LogError ("Application Reloaded");
				CCAppController.Cscore = 0;
				CCAppController.Ctimeover = false;
				CCAppController.Cbombing = false;
				CCAppController.gameOver = false;
				Application.LoadLevel (Application.loadedLevel);
			} else {			
				Debug.LogError ("Inside ScoreCheck ");			
				// Load is invoked by name, so renaming Load stops it from running. It fires after
				// 0.01 s.
				Invoke ("Load", 0.01f);
				
			}
		}
	}

	public void Load ()
	{
		SceneLoader.LoadScene (DProjectManager.loadSceneName); 
	}
	
}
