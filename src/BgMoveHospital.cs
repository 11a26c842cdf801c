/*
 * Runs a timed background scroll with spinning wheels, then ends the level. BgMoveDown resumes and
 * restarts iTween motions on the scene objects named "bg", "front", "back", "rim1" and "rim2" and
 * starts the car sounds. ByMoveUp pauses those same objects and plays the brake sound. When the
 * "bg" move finishes, iTween calls BgComplete on this object, which sets b_complete, swaps
 * sprites, stops sounds and loads "SceneSelection" after 1.5 seconds. Once b_complete is set,
 * ByMoveUp does nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class BgMoveHospital : MonoBehaviour {

	/// <summary>
	/// Becomes true in BgComplete and is never cleared, so a late ByMoveUp cannot pause the
	/// finished scene or show the indicator again.
	/// </summary>
	private bool b_complete;
	public GameObject indicator;
	void OnEnable()
	{
		ProjectManager.PlaySound(SoundName.gameplay, true);
	}
	void Update()
	{
	}
	public void BgMoveDown()
	{
		if(indicator)
		{
			indicator.SetActive(false);
		}
		// Resume undoes any Pause left by ByMoveUp before the motions are issued again.
		iTween.Resume(GameObject.Find("bg"));
		iTween.Resume(GameObject.Find("front"));
		iTween.Resume(GameObject.Find("back"));
		iTween.Resume(GameObject.Find("rim1"));
		iTween.Resume(GameObject.Find("rim2"));
		
		// Moves "bg" to x = 12 over 4 seconds at constant speed. OnCompleteTarget points the
		// "BgComplete" callback at this gameObject.
		iTween.MoveTo(GameObject.Find("bg"),iTween.Hash("x",12,"time",4f,"easetype",iTween.EaseType.linear,"oncomplete","BgComplete","OnCompleteTarget",gameObject));				
		
		iTween.RotateBy(GameObject.Find("front"), iTween.Hash(
			"z", 360,
			"speed", 200,
			"easetype", iTween.EaseType.linear, "looptype", "loop"));
		iTween.RotateBy(GameObject.Find("back"), iTween.Hash(
			"z", 360,
			"speed", 200,
			"easetype", iTween.EaseType.linear, "looptype", "loop"));
		
		// The rims spin the other way at speed 600, three times the wheel bodies' 200.
		iTween.RotateBy(GameObject.Find("rim1"), iTween.Hash(
			"z", -360,
			"speed", 600,
			"easetype", iTween.EaseType.linear, "looptype", "loop"));
		
		iTween.RotateBy(GameObject.Find("rim2"), iTween.Hash(
			"z", -360,
			"speed", 600,
			"easetype", iTween.EaseType.linear, "looptype", "loop"));
		ProjectManager.PlaySound (SoundName.carstart);
		ProjectManager.PlaySound (SoundName.carrun);
		ProjectManager.StopSound (SoundName.carbreak);
	}
	
	public void ByMoveUp()
	{
		if(!b_complete)
		{
			if(indicator)
			{
				indicator.SetActive(true);
			}
			iTween.Pause(GameObject.Find("rim1"));
			iTween.Pause(GameObject.Find("rim2"));
			iTween.Pause(GameObject.Find("bg"));
			iTween.Pause(GameObject.Find("front"));
			iTween.Pause(GameObject.Find("back"));
			ProjectManager.StopSound(SoundName.carstart);
			ProjectManager.StopSound(SoundName.carrun);
			ProjectManager.PlaySound (SoundName.carbreak);
		}
	}
	public void BgComplete()
	{
		b_complete = true;
		if(indicator)
		{
			indicator.SetActive(false);
		}
		Destroy(indicator);
		GetComponent<Button>().interactable = false;
		GetComponent<Image>().enabled=false;
		Debug.Log("Reached Final Pos");
		// GameObject.Find skips inactive objects, so "car" must be active here.
		GameObject.Find("car").SetActive(false);
		GameObject.FindGameObjectWithTag("zoomcar").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.FindGameObjectWithTag("carscreen").GetComponent<SpriteRenderer>().enabled = true;
		ProjectManager.StopSound (SoundName.carstart);
		ProjectManager.StopSound (SoundName.carrun);
		ProjectManager.StopSound (SoundName.carbreak);
		ProjectManager.StopSound (SoundName.gameplay);
		StartCoroutine (WaitForSceneSelection());
		
	}
	IEnumerator WaitForSceneSelection()
	{
		ProjectManager.playparticles (Particle_name.Ending_celebrations);
		// WaitForSeconds uses scaled time, so a timeScale of 0 would hold the scene load.
		yield return new WaitForSeconds(1.5f);
		SceneManager.LoadScene ("SceneSelection");
		
	}
	
}
