/*
 * Stores the chosen character index in ProjectManager, plays the ending particles and loads the
 * FirstAid scene three seconds later.
 */
using UnityEngine;
using System.Collections;

public class CharacterSelection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Selected(int Index)
	{
		 Debug.Log(Index);
		 ProjectManager.characterIndex=Index;
		StartCoroutine(WaitAndLoadScenePlayCompletionParticle(3f ,"FirstAid"));
	}

	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime, string nameOfScene)
	{
		ProjectManager.playparticles(Particle_name.Ending_celebrations);
		yield return new WaitForSeconds(waitTime);
		SceneLoader.LoadScene(nameOfScene);
	}
	
	public void StopAnim()
	{
		// Once the Animator is gone, nothing drives the object's animation any further.
		Destroy(gameObject.GetComponent<Animator>());
	}
}
