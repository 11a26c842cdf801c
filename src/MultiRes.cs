/*
 * Per-scene setup and back-key handling. It keeps the screen awake, forces a 16:9 camera aspect,
 * and on the scene flagged current == 1 resets every game's shared scores and flags.
 */
using UnityEngine;

public class MultiRes : MonoBehaviour
{
	public int current;
	public GameObject off;

	void Awake ()
	{
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		// Resets the state of all game variants at once, so any game started from this scene
		// begins clean.
		if (current == 1) {
			CCAppController.gameOver = false;
			CCAppController.Bscore = 0;
			CCAppController.Cscore = 0;
			CCAppController.Fscore = 0;
			CCAppController.Escore = 0;
			CCAppController.Dscore = 0;
			CCAppController.Bend = -6.0f;
			CCAppController.Btilting = true;
			CCAppController.Bletstart = false;
			CCAppController.Bchalbhai = false;
			CCAppController.Ctimeover = false;
			CCAppController.Cbombing = false;
			CCAppController.Dmissed =0;
			CCAppController.Dgameover = false;
			CCAppController.Dfruitdestroy = true;
			CCAppController.Ejellylength = 0;
			CCAppController.Etimeover = false;
			CCAppController.FnoOfGames = 0;
			CCAppController.Ftimeover = false;
			CCAppController.scene = 3;
			CCAppController.animAt = 0;
			CCAppController.backScreen = false;
		}
		Camera.main.aspect = 1.7777778f;
	}
	
	void Start ()
	{		
	}
	void Update ()
	{
		
		// Escape is ignored while chartBoostShow is set or after game over. GetKey stays true
		// while the key is held, so this branch repeats every frame.
		if (!CCAppController.chartBoostShow) {
			if(!CCAppController.gameOver){
				if (Input.GetKey (KeyCode.Escape)) {
					// Other scenes pause by setting timeScale to 0 and showing the off object.
					// Scene 1 sets chartBoostMainMenu and loads build index 1.
					if (current != 1) {					
						off.SetActive (true);
						Time.timeScale = 0;
						CCAppController.backScreen = true;
					} else {
						CCAppController.chartBoostMainMenu = true;
						Application.LoadLevel (1);
					}

				}
			}
		}
	}
}
