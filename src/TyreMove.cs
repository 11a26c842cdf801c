/*
 * Plays a walking sequence when enabled. The tyres spin and slide, the girls walk and then stop
 * after 4.51 s, and the folded cloth appears at 5 s. Once Drag.count reaches 3, three dialogue
 * pop-ups show one after another, 2 s apart. The walk then resumes, and "CarGameHospital" loads 5
 * s later. selectOption holds the three phases, and the Drag.count threshold is the only link from
 * the third phase to the rest.
 */
using UnityEngine;
using System.Collections;

public class TyreMove : MonoBehaviour {

	public GameObject foldedCloth;
	public GameObject[] tyres;
	public GameObject[] dialoguePopUps;
	void Update () {
		// Drag.count is reset right after the dialogue phase starts, so the phase starts once each
		// time the count reaches 3, not on every frame.
		if (Drag.count >= 3) {

			StartCoroutine(selectOption(3));
			Drag.count = 0;
		
		}
	}
	void OnEnable(){
		// The counter is cleared on every enable, so drags counted before this object was shown do
		// not trigger the dialogues.
		Drag.count = 0;
		ProjectManager.PlaySound (SoundName.gameplay, true, 0) ;
		ProjectManager.PlaySound (SoundName.girlswalk, true, 0);
		TyresMove ();
		StartCoroutine (selectOption(1));
		StartCoroutine (FoldedCloth ());
		
	}

	public void TyresMove(){
		for (int i = 0; i<tyres.Length; i++) {

			// Each tyre turns -360 degrees on z, looping at speed 30, until TyreStop pauses it.
			iTween.RotateBy(tyres[i],iTween.Hash("z",-360, "speed",30, "easetype",iTween.EaseType.linear , "looptype", "loop"));
		}
		
		
		iTween.MoveTo(GameObject.Find("Girl1"),iTween.Hash("x",7.1, "time", 8f));
		iTween.MoveTo(GameObject.Find("Girl2"),iTween.Hash("x",12.5, "time", 8f));
		
		// Both tyres reach local x -9.178123 after 6 s and then call TyreStop on this object.
		iTween.MoveTo(GameObject.Find("Tyre1"),iTween.Hash("x", -9.178123, "time", 6f,"islocal",true,"oncomplete","TyreStop","OnCompleteTarget", gameObject));

		iTween.MoveTo(GameObject.Find("Tyre2"),iTween.Hash("x", -9.178123 , "time", 6f,"islocal",true,"oncomplete","TyreStop","OnCompleteTarget", gameObject));
		
	}
	
	public void TyreStop(){
		for(int t = 0;t < tyres.Length; t ++)
		{
			iTween.Pause(tyres[t]);

			// This disables the iTween on the t-th child of "Tyre1", which expects tyres to be
			// ordered like those children; case 2 enables the same components again.
			GameObject.Find("Tyre1").transform.GetChild(t).gameObject.GetComponent<iTween>().enabled = false; 
		}
		
	}

	IEnumerator selectOption(int i ){
		switch(i){
		case 1:

			// The girls' 8 s moves are paused partway, at 4.51 s, and their leg animators stop so
			// they stand still.
			yield return new WaitForSeconds(4.51f);
			ProjectManager.StopSound(SoundName.girlswalk);
			GameObject.Find("Legs1").GetComponent<Animator>().enabled =false;
			GameObject.Find("Legs2").GetComponent<Animator>().enabled =false;
			iTween.Pause(GameObject.Find("Girl2"));
			iTween.Pause(GameObject.Find("Girl1"));
			break;
		
		case 2:
			ProjectManager.PlaySound (SoundName.girlswalk, true, 0) ;
			GameObject.Find("Legs1").GetComponent<Animator>().enabled = true;
			GameObject.Find("Legs2").GetComponent<Animator>().enabled = true;
			// The new targets of x 20.6 and x 26 over 12 s carry the girls on; the scene loads
			// after 5 s, before these moves finish.
			iTween.MoveTo(GameObject.Find("Girl1"),iTween.Hash("x",20.6, "time", 12f));
			iTween.MoveTo(GameObject.Find("Girl2"),iTween.Hash("x",26, "time", 12f));
			for(int t = 0;t < tyres.Length; t ++)
			{
				iTween.Resume(tyres[t]);
				GameObject.Find("Tyre1").transform.GetChild(t).gameObject.GetComponent<iTween>().enabled = true;
			}
			yield return new WaitForSeconds(4f);
			ProjectManager.StopSound (SoundName.gameplay);
			ProjectManager.StopSound(SoundName.girlswalk);
			ProjectManager.playparticles (Particle_name.Ending_celebrations);
			yield return new WaitForSeconds (1f);
			UnityEngine.SceneManagement.SceneManager.LoadScene("CarGameHospital");
			
			break;

		case 3:
			// Each pop-up stays up for 2 s and the next replaces it, so the dialogues take 8 s
			// before the walk resumes through case 2.
			print("Reached Condition of Courotine");
			yield return new WaitForSeconds(2f);
			dialoguePopUps[0].SetActive(true);
			yield return new WaitForSeconds(2f);
			dialoguePopUps[1].SetActive(true);
			dialoguePopUps[0].SetActive(false);
			yield return new WaitForSeconds(2f);
			dialoguePopUps[1].SetActive(false);
			dialoguePopUps[2].SetActive(true);
			yield return new WaitForSeconds(2f);
			dialoguePopUps[2].SetActive(false);
			
			StartCoroutine(selectOption(2));
			StopCoroutine(selectOption(3));
			break;
			
		}
	}
	
	IEnumerator FoldedCloth()
	{
		// The cloth appears 5 s after enable, just after the girls stop at 4.51 s.
		yield return new WaitForSeconds(5f);
		foldedCloth.SetActive(true);
	}
}
