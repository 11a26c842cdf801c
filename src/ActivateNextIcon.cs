/*
 * Advances a step-by-step task. Each non-last icon plays the completion particles, reveals the
 * next icon and hides the current packet. The last icon instead celebrates and returns to scene
 * selection. In foldedBaby mode, a tap on the icon's own 2D box collider does its own reveal.
 */
using UnityEngine;
using System.Collections;

public class ActivateNextIcon : MonoBehaviour {

	public GameObject NextIcon;
	public GameObject currentPacket;
	public bool isLastIcon;
	public bool foldedBaby;
	public GameObject indicator;
	public GameObject baby;
	public SoundName name;
	public float dealyTime=1f;

	void OnEnable()
	{
		// Every enable overwrites the shared reference, so the last icon enabled is the one
		// ProjectManager reaches.
		ProjectManager.activateNextIcon =this;
	}

	public void Activate()
	{
		if(!isLastIcon)
		{
		ProjectManager.playparticles(Particle_name.Task_Complition);
		if(NextIcon)
		{
			NextIcon.SetActive(true);
		}
		if(currentPacket)
		{
		  ProjectManager.StopSound(name);
          currentPacket.SetActive(false);
		}
		}
		else
		{
			StartCoroutine(WaitAndLoad());
		}
	}

	IEnumerator WaitAndLoad()
	{
		// The ending particles start dealyTime seconds after the call, and the scene loads 0.5 s
		// after that.
		yield return new WaitForSeconds(dealyTime);
		ProjectManager.playparticles(Particle_name.Ending_celebrations);
		yield return new WaitForSeconds(0.5f);
		SceneLoader.LoadScene("SceneSelection");
	}

	void Update()
	{
		if(foldedBaby)
		{
			TouchPhase phase=Utility.getTouched_Phase2D(0);
			if(phase==TouchPhase.Began)
			{
				if(Utility.isClicked_2D(this.GetComponent<BoxCollider2D>()))
				{
					if(indicator)
					{
						indicator.SetActive(false);
					}
					if(currentPacket)
					{
						currentPacket.SetActive(true);
					}
					if(NextIcon)
					{
						NextIcon.SetActive(true);
					}
					gameObject.SetActive(false);
					if(baby)
					{
						baby.SetActive(false);
					}
				}
			}
		}
	}
}
