/*
 * A persistent object, kept across scene loads, that plays every child particle system. When a
 * treatmentCompleted panel is set, it also marks the scene done, shows the panel and returns to
 * build index 2.
 */
using UnityEngine;
using System.Collections;

public class CompletionParticle : MonoBehaviour {

	public GameObject treatmentCompleted;


	// Use this for initialization
	void Start () {
		ProjectManager.complParticle=this;
		DontDestroyOnLoad (this.gameObject);
	}


	public void PlayParticleAtPos(Vector2 pos)
	{
		gameObject.transform.position=pos;
		PlayParticle();
	}



	public void PlayParticle()
	{
				for (int i=0;i<gameObject.transform.childCount;i++)
			{
				Transform t=gameObject.transform.GetChild(i).transform;
				t.GetComponent<ParticleSystem>().Play();
			}

		StartCoroutine(Wait());
	}

	IEnumerator Wait()
	{
		if(treatmentCompleted!=null)
		{
			SceneLoader.SceneCompletedUpdateSelectionScene();
			treatmentCompleted.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			// This flag is set 0.5 s in, and the scene loads 3 s later, which is 3.5 s after the
			// particles start.
			ProjectManager.isFromGamePlay=true;
			yield return new WaitForSeconds(3);
			treatmentCompleted.SetActive(false);	
			SceneLoader.LoadScene(2);
		}
	}
}
