/*
 * Runs the main menu: replays the logo sound while it is enabled, starts the game after a
 * celebration, and opens external pages.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtons : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
	}

	void OnEnable()
	{
		StartCoroutine(Wait());
	}

	/// <summary>
	/// The logo sound plays 2 s after enabling, then the coroutine waits 8 s and starts itself
	/// again, so the sound repeats every 10 s.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2f);
		ProjectManager.PlaySound(SoundName.logo,false,0f);

		StopCoroutine(Wait());
		yield return new WaitForSeconds(8f);
		StartCoroutine(Wait());
	}
	
	public void Play () {

	  ProjectManager.PlaySound(SoundName.buttonpress);
	  StartCoroutine(WaitAndLoad());

	}

	IEnumerator WaitAndLoad()
	{
		ProjectManager.playparticles(Particle_name.Ending_celebrations);
		yield return new WaitForSeconds(2f);
		ProjectManager.StopSound(SoundName.mainmenu);
		SceneLoader.LoadScene("CarGame");
	}

	public void PrivacyPolicy()
	{
		ProjectManager.PlaySound(SoundName.buttonpress);
		Application.OpenURL("https://studio.example/tik-tok-game-privacy-policy/");
	}



	void GoingToStore()
	{
		ProjectManager.PlaySound(SoundName.buttonpress);
		// Opens this app's store details page, built from Application.identifier.
		Application.OpenURL("market://details?id="+Application.identifier);

	}
}
