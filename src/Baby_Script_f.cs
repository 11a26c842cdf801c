/*
 * Reveals a newborn's sex at random when the mother is clicked, then moves on to the next step. On
 * the first click, in a scene where AsfScene is off, Update draws number from 0 to 9. It then
 * shows the boy or the girl with sounds, destroys the collider and schedules Next_packet after 2.5
 * s. Because number is static it outlives the scene, so a later scene with AsfScene set reads the
 * same draw in Start to choose which baby to show.
 */
using UnityEngine;

public class Baby_Script_f : MonoBehaviour
{
	public GameObject nextPacket;
	public GameObject currentPacket;
	public GameObject boy;
	public GameObject girl;
	public GameObject boy2;
	public GameObject stitches_layer;
	public bool AsfScene;
	/// <summary>
	/// Static, so the draw survives scene loads; it starts at 0, so an AsfScene reached before any
	/// click shows the boy.
	/// </summary>
	static int number = 0;
	public string msg;
	public int i = 0;

	void Start ()
	{
		if (AsfScene) {
			if (number % 2 == 0) {
				boy.SetActive (true);
			} else {
				girl.SetActive (true);
			}
		}
	}
	void Update ()
	{
		if (Utility.isClicked_2D (gameObject.GetComponent<BoxCollider2D> ()) && !AsfScene) {
			number = Random.Range (0, 10);
			// Counts clicks; only the click that makes i equal 1 can reveal a baby, and every
			// later click only logs.
			i = i + 1;
			Debug.Log ("value of Eye is " + i);
			if (i == 1) {
				// msg picks the branch; with any value other than these two, the first click
				// reveals nothing and no later click can, since i has moved past 1.
				if (msg == "bluemom") {
					// As for "pinkmom" and the next scene, an even number means a boy.
					if (number % 2 == 0) {
						// The collider is destroyed before the reveal, so this object has no
						// BoxCollider2D in later frames.
						Destroy (gameObject.GetComponent<BoxCollider2D> ());
						ProjectManager.PlaySound (SoundName.baby_crying, false, 0f);
						ProjectManager.PlaySound (SoundName.its_a_boy, false, 0f);
						boy.GetComponent<SpriteRenderer> ().enabled = true;
						boy.GetComponent<Animator> ().enabled = true;
						girl.GetComponent<SpriteRenderer> ().enabled = false;
						Invoke ("Next_packet", 2.5f);
					} else {
						Destroy (gameObject.GetComponent<BoxCollider2D> ());
						ProjectManager.PlaySound (SoundName.baby_crying, false, 0f);
						ProjectManager.PlaySound (SoundName.its_a_girl, false, 0f);
						girl.GetComponent<SpriteRenderer> ().enabled = true;
						girl.GetComponent<Animator> ().enabled = true;
						boy.GetComponent<SpriteRenderer> ().enabled = false;
						Invoke ("Next_packet", 2.5f);
					}
					return;
				} 
				if (msg == "pinkmom") {
					if (number % 2 == 0) {
						Destroy (gameObject.GetComponent<BoxCollider2D> ());
						ProjectManager.PlaySound (SoundName.baby_crying, false, 0f);
						ProjectManager.PlaySound (SoundName.its_a_boy, false, 0f);
						boy.GetComponent<Animator> ().enabled = true;
						boy.GetComponent<SpriteRenderer> ().enabled = true;
						girl.GetComponent<SpriteRenderer> ().enabled = false;
						Invoke ("Next_packet", 2.5f);
					} else {
						Destroy (gameObject.GetComponent<BoxCollider2D> ());
						ProjectManager.PlaySound (SoundName.baby_crying, false, 0f);
						ProjectManager.PlaySound (SoundName.its_a_girl, false, 0f);
						girl.GetComponent<SpriteRenderer> ().enabled = true;
						girl.GetComponent<Animator> ().enabled = true;
						boy.GetComponent<SpriteRenderer> ().enabled = false;
						Invoke ("Next_packet", 2.5f);
					}
					return;
				}
			} else {
				print ("Mojen");
				Debug.Log ("value of Eye is " + i);
			}
		}
	}
	/// <summary>
	/// Reached 2.5 s after a reveal through Invoke by its name, so renaming it breaks the handover;
	/// it swaps the packets, shows stitches_layer and silences the crying.
	/// </summary>
	void Next_packet ()
	{
		nextPacket.SetActive (true);
		currentPacket.SetActive (false);
		stitches_layer.SetActive (true);
		ProjectManager.StopSound (SoundName.baby_crying);
	}
}
