/*
 * Ends a scene by waiting, playing the ending celebration particles, stopping the chosen sound and
 * loading "SceneSelection". It can start on its own in Start, or be started by calling SceneEnd or
 * Play.
 */
using UnityEngine;
using System.Collections;

public class SceneEnded : MonoBehaviour {
	public bool CallNextSceneOnStart;
	public bool nextbuttonCall = false;
	public SoundName name;
	public float dealyTime = 1f; 

	// Use this for initialization
	void Start () {
		if (CallNextSceneOnStart) {
			SceneEnd ();
		}
	}

	public void SceneEnd(){
    // With nextbuttonCall set, "GotoNextScene" slides to x 8.03 over 4 s, and its iTweenMoveHelper
    // is turned off so the two movements do not run at once.
    if (nextbuttonCall) {
			iTween.MoveTo(GameObject.Find("GotoNextScene"),iTween.Hash("x", 8.03, "time", 4f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("GotoNextScene").GetComponent<iTweenMoveHelper> ().enabled = false;
		}
		StartCoroutine (WaitAndLoad ());
	}
	
	public void Play() {
		StartCoroutine (WaitAndLoad ());
	}

	IEnumerator WaitAndLoad()
	{
		// Total time before loading is dealyTime plus 0.5 s, which is 1.5 s with the default 1.
		yield return new WaitForSeconds(dealyTime);
		ProjectManager.playparticles (Particle_name.Ending_celebrations);
		yield return new WaitForSeconds (0.5f);
		ProjectManager.StopSound(name);
		SceneLoader.LoadScene("SceneSelection");
	}
}
