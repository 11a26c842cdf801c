/*
 * Handles taps on one step of a sequence: tapping this object hides its indicator and either
 * enables its Animator or shows the ultrasound image. Objects flagged scissor ignore taps and act
 * through MoveChord instead, which starts the ultrasound image's move helper and brings up the
 * next packet.
 */
using UnityEngine;
using System.Collections;

public class PlayAnimation : MonoBehaviour {

	public GameObject indicator;
	public GameObject ultrasoundImage;
	public bool ultraSoundMouse;
	public bool scissor;
	public GameObject nextPacket;
	public bool babyBoy;

	void Start () {
	
	}

	void MoveChord()
	{
		if(scissor)
		{	
			if (ultrasoundImage) 
			{
				ultrasoundImage.GetComponent<iTweenMoveHelper> ().enabled = true;
			}
		// With both nextPacket and babyBoy set, the packet is shown at once and again after the
		// 1.5 second delay, which also plays the completion particles.
		if (nextPacket)
			{
				StartCoroutine (NextPacketTime ());
			}

		if (babyBoy) 
			{
				if (nextPacket) 
				{
					nextPacket.SetActive (true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D (GetComponent<BoxCollider2D> ()) && !scissor)
		{
			if (indicator)
			{
				indicator.SetActive (false);
			}

			// When ultraSoundMouse is set, ultrasoundImage must be assigned, because it is shown
			// here without a check.
			if(!ultraSoundMouse)
			{
				gameObject.GetComponent<Animator> ().enabled = true;
			}
			else
			{
				ultrasoundImage.SetActive(true);
			}
		}
	}

	IEnumerator NextPacketTime()
	{
		yield return new WaitForSeconds (1.5f);
		ProjectManager.playparticles (Particle_name.Task_Complition);
		nextPacket.SetActive (true);
	}
}
