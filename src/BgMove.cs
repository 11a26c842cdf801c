/*
 * Drives the car along the road while BgMoveDown's control is active and stops it at the road's
 * end. BgMoveDown starts or resumes the tweens that scroll the background and spin the wheels, and
 * plays engine sounds. ByMoveUp pauses those tweens and plays braking until the road is done. When
 * the background tween finishes, iTween calls BgComplete, which sets b_complete so ByMoveUp does
 * nothing more, swaps to the zoomed car view and loads the Shopping scene after 1.5 s. Targets are
 * looked up by name or tag on each call, so they must exist and be active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BgMove : MonoBehaviour
{
	private bool b_complete;
	public GameObject indicator;
	void OnEnable ()
	{
		// Reset on each enable, so a fresh run can be paused again.
		b_complete = false;
		ProjectManager.PlaySound (SoundName.gameplay, true, 0f);
	}
	void Update ()
	{
		
	}

	public void BgMoveDown ()
	{
		if(indicator)
		indicator.SetActive (false);
	
		// Resume comes first because ByMoveUp leaves these tweens paused.
		iTween.Resume (GameObject.Find ("bg"));
		iTween.Resume (GameObject.Find ("front"));
		iTween.Resume (GameObject.Find ("back"));
		iTween.Resume (GameObject.Find ("rim1"));
		iTween.Resume (GameObject.Find ("rim2"));
		// Moves bg to x = -12 over 4 s; the oncomplete callback, sent to this object, is what
		// reaches BgComplete.
		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x", -12, "time", 4.0f, "easetype", iTween.EaseType.linear, "oncomplete", "BgComplete", "oncompletetarget", gameObject));
		iTween.RotateBy (GameObject.Find ("front"), iTween.Hash ("z", -360, "speed", 200, "easetype", iTween.EaseType.linear, "looptype", "loop"));
		iTween.RotateBy (GameObject.Find ("back"), iTween.Hash ("z", -360, "speed", 200, "easetype", iTween.EaseType.linear, "looptype", "loop"));
		iTween.RotateBy (GameObject.Find ("rim1"), iTween.Hash ("z", 360, "speed", 600, "easetype", iTween.EaseType.linear, "looptype", "loop"));
		iTween.RotateBy (GameObject.Find ("rim2"), iTween.Hash ("z", 360, "speed", 600, "easetype", iTween.EaseType.linear, "looptype", "loop"));
		ProjectManager.PlaySound (SoundName.carstart, false, 0);
		ProjectManager.PlaySound(SoundName.carrun,false,0);
		ProjectManager.StopSound (SoundName.carbreak);
	}
	public void ByMoveUp ()
	{
		// Once the road is done, releasing must neither pause the tweens nor play the brake sound.
		if (!b_complete) {
			if(indicator)
			indicator.SetActive (true);
			iTween.Pause (GameObject.Find ("rim1"));
			iTween.Pause (GameObject.Find ("rim2"));
			iTween.Pause (GameObject.Find ("bg"));
			iTween.Pause (GameObject.Find ("front"));
			iTween.Pause (GameObject.Find ("back"));
			ProjectManager.StopSound (SoundName.carstart);
			ProjectManager.StopSound(SoundName.carrun);
			ProjectManager.PlaySound (SoundName.carbreak, false, 0);
		}
	}

	public void BgComplete ()
	{
		//Call Sound of stop on the Complete of Road
		b_complete = true;
		iTween.Pause (GameObject.Find ("bg"));
		Destroy (indicator);
		gameObject.GetComponent<Button> ().interactable = false;
		gameObject.GetComponent<Image> ().enabled = false;
		Debug.Log ("Reached Final Pos");
		
		// Find is called while car is still active; it does not return inactive objects.
		GameObject.Find ("car").SetActive (false);
		GameObject.FindGameObjectWithTag ("zoomcar").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.FindGameObjectWithTag ("carscreen").GetComponent<SpriteRenderer> ().enabled = true;
		StartCoroutine (WaitForSceneSelection ());
		ProjectManager.StopSound (SoundName.carstart);
		ProjectManager.StopSound(SoundName.carrun);
		ProjectManager.StopSound (SoundName.carbreak);
		ProjectManager.StopSound (SoundName.gameplay);
	}

	/// <summary>
	/// Celebration particles start at once and the scene loads 1.5 s later.
	/// </summary>
	IEnumerator WaitForSceneSelection ()
	{
		ProjectManager.playparticles (Particle_name.Ending_celebrations);
		yield return new WaitForSeconds (1.5f);
		SceneManager.LoadScene ("Shopping");
	}

}
