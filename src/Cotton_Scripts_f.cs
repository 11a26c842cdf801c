/*
 * Handles the cotton-and-medicine step. When the dragged cotton collides with something, it hides
 * the hint and the icon and starts the cotton and medicine animations with sounds. ForNextPacket
 * then moves on to the next packet, checking each reference it uses for null first.
 */
using UnityEngine;

public class Cotton_Scripts_f : MonoBehaviour
{
	public GameObject nextPacket;
	public GameObject currentPacket;
	public GameObject cotton;
	public GameObject cotton_icon;
	public GameObject medicien;
	public GameObject line;
	public GameObject indication;
	public GameObject particle;

	/// <summary>
	/// Holding a press hides the particle effect, and release shows it again.
	/// </summary>
	void OnMouseDown(){
		if(particle)
			particle.SetActive(false);
	}

	void OnMouseUp(){
		if(particle)
			particle.SetActive(true);
	}
	void OnEnable ()
	{
		ProjectManager.StopSound (SoundName.mainmenu);
		ProjectManager.StopSound (SoundName.selection);
	}
	void Update ()
	{
	
	}
	/// <summary>
	/// Fires on any 2D collision, with no check on what was hit.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col)
	{
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
		ProjectManager.PlaySound (SoundName.cotton, false, 0);
		indication.SetActive (false);
		cotton.GetComponent<SpriteRenderer> ().enabled = true;
		cotton.GetComponent<Animator> ().enabled = true;
		medicien.GetComponent<SpriteRenderer> ().enabled = true;
		medicien.GetComponent<Animator> ().enabled = true;
		cotton_icon.SetActive(false);
	}

	void ForNextPacket ()
	{
		if (nextPacket) {
			ProjectManager.playparticles (Particle_name.Task_Complition);
			nextPacket.SetActive (true);
		}
		if (currentPacket)
			currentPacket.SetActive (false);
		if (line)
			line.SetActive (true);
		ProjectManager.StopSound (SoundName.cotton);
	}

}
