/*
 * Routes a scene request: two named scenes may first go through an intermediate scene, and every
 * other request loads after a short delay.
 */
using UnityEngine;
using System.Collections;

public class SS : MonoBehaviour {
      
	public void LoadScene(string nameOfScene){
		// When RemoveAds is not 1 for "BabyCleaning" or "Surgery", the target name is stored in
		// DProjectManager.loadSceneName and "CMainScene" is loaded at once, without the 0.2 s
		// delay.
		if (nameOfScene == "BabyCleaning" || nameOfScene == "Surgery") {
			if(PlayerPrefs.GetInt ("RemoveAds") != 1){
				DProjectManager.loadSceneName = nameOfScene;
				ProjectManager.StopSound (SoundName.selection);
				Application.LoadLevel ("CMainScene");
			}
			else
				StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
		} 

		else 
		{
			StartCoroutine (WaitAndLoadScenePlayCompletionParticle (0.2f, nameOfScene));
		}
	}

	IEnumerator WaitAndLoadScenePlayCompletionParticle(float waitTime,string nameOfScene){
		yield return new WaitForSeconds (waitTime);
		ProjectManager.StopSound (SoundName.selection);
		SceneLoader.LoadScene(nameOfScene);
	}

	public void Home(){
		// Loads by build index 4 rather than by name.
		SceneLoader.LoadScene(4);
	}
}
