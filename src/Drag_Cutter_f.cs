/*
 * Handles the cut step. Colliding the cutter icon with something swaps in the real cutter, and
 * pressing it shows the first layer. Dragging slides it along x toward posX only. Reaching posX
 * hides the cutter, the current packet and the marker line, and activates the next packet with
 * completion particles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Drag_Cutter_f : MonoBehaviour
{

	public GameObject Cutter_icon;
	public GameObject Cutter;
	public GameObject indication;
	public GameObject indication1;
	public GameObject Current_Packet;
	public GameObject Next_Packet;
	public GameObject Marker_line_Packet;
	public GameObject first_layer_Packet;
	public GameObject blood_layer_Packet;
	public float posX;
	public float moveAway = 1.5f;
	public GameObject otherGameObject;
	private Vector2 offset;
	private float x, y, z;
	private float distance = 10f;
	private Vector3 initialPos = new Vector3 (0f, 0f, 0f);

	void Start ()
	{
		initialPos = gameObject.transform.position;
	}
	void OnMouseDrag ()
	{
		Vector3 mousePoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, distance);
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (mousePoint);
		// Clamping between posX and the current x means x can only move toward posX, never back,
		// and y stays fixed; for example, at x 2 with posX -1, a pointer at 3 leaves x at 2 and a
		// pointer at -4 gives exactly -1.
		transform.position = new Vector2 (Mathf.Clamp (mousePos.x + offset.x, posX, transform.position.x), transform.position.y);
		// Exact equality works because Clamp returns posX itself once the pointer passes it.
		if (transform.position.x == posX) {
			Cutter.GetComponent<SpriteRenderer> ().enabled = false;
			Current_Packet.SetActive (false);
			Marker_line_Packet.SetActive (false);
			if (otherGameObject)
				otherGameObject.SetActive (false);
			if (Next_Packet)
			{
				Next_Packet.SetActive (true);
				ProjectManager.playparticles (Particle_name.Task_Complition);			
			}
			ProjectManager.playparticles (Particle_name.Task_Complition);			
			print ("Unable To Reach Here");
		}
	}
	void OnMouseDown ()
	{
		Debug.Log ("Cutter Tool");
		first_layer_Packet.SetActive (true);
	}
	void OnMouseUp ()
	{
		// Releasing mid-cut stops skin_cut; the cutter stays where it was left.
		ProjectManager.StopSound (SoundName.skin_cut);
	}
	void OnCollisionEnter2D (Collision2D col)
	{
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
		Cutter_icon.GetComponent<SpriteRenderer> ().enabled = false;
		Cutter.GetComponent<SpriteRenderer> ().enabled = true;	
		// The body only touches indication1, so only a set indication1 is hidden.
		if (indication1 != null) {
			indication1.SetActive (false);
		}
	}
}
