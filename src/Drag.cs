/*
 * Lets the player drag folded cloths into one of two carts, hand after hand. OnMouseDown records
 * the grab offset and start position. OnMouseDrag moves the object with the pointer and tests two
 * drop boxes, and OnMouseUp hides the object and returns it to where it was picked up. A drop
 * inside a box shows the next item, hides the current hand and reveals the following one,
 * reparents the object to its cart and removes this component. The static count is shared by every
 * Drag instance and orders the hands redhand, maghand, bluehand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Required because the drop step disables this BoxCollider.
/// </summary>
[RequireComponent (typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
	public GameObject nextItem;
	private Vector3 screenPoint;
	private Vector3 offset;
	public Vector3 objectPosition;
	/// <summary>
	/// Shared by all instances and not reset here. At count 0 a drop hides redhand and count
	/// becomes 1, which shows maghand; at 1 maghand hides and bluehand shows; at 2 bluehand hides
	/// and count becomes 3.
	/// </summary>
	static public int count = 0;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	GameObject RedChild;

	void OnMouseDown ()
	{
		ProjectManager.PlaySound (SoundName.buttonpress, false, 0);
		// screenPoint is never assigned, so its z is 0 here and in OnMouseDrag; using the same z
		// in both makes offset the gap between the grab point and the object.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;
		objectPosition = gameObject.transform.position;
	}

	void OnMouseDrag ()
	{

		Vector3 mousePoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (mousePoint) + offset;
		transform.position = mousePos; 
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
		            
		// First drop box, in world units: x between -2.44 and -1.68 and y between -0.17 and 0; the
		// cloth goes to cart1.
		if (transform.tag == "foldedcloth") {
			if (gameObject.transform.position.x > -2.44) {
				if (gameObject.transform.position.x < -1.68) {
					if (gameObject.transform.position.y > -0.17) {
						if (gameObject.transform.position.y < 0) {
							ProjectManager.playparticles (Particle_name.Task_Complition);			
							if (nextItem){
								nextItem.SetActive (true);
							}
							ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
							// The current hand is hidden before count++, then the next is revealed
							// by enabling its renderer and animator; GameObject.Find only sees
							// active objects, so maghand and bluehand must stay active with their
							// renderers off until then.
							if (count == 0)
								GameObject.Find ("redhand").SetActive (false);
							if (count == 1)
								GameObject.Find ("maghand").SetActive (false);
							if (count == 2)
								GameObject.Find ("bluehand").SetActive (false);
							count++;
							if (count == 1)
							{
								GameObject.Find ("maghand").GetComponent<SpriteRenderer> ().enabled = true;
								GameObject.Find ("maghand").GetComponent<Animator> ().enabled = true;
							}
							if (count == 2)
							{
								GameObject.Find ("bluehand").GetComponent<SpriteRenderer> ().enabled = true;
								GameObject.Find ("bluehand").GetComponent<Animator> ().enabled = true;
							}
							// The cloth turns invisible and unclickable, while its first child's
							// sprite shows and slides to local y -0.714 over 2 s.
							gameObject.GetComponent<SpriteRenderer> ().enabled = false;
							gameObject.GetComponent<BoxCollider> ().enabled = false;
							gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
							gameObject.GetComponent<Drag> ().enabled = false;
							// Destroy takes effect at the end of the frame, so the rest of this
							// call still runs; afterwards OnMouseUp no longer runs here, so a
							// dropped cloth is not sent back to objectPosition.
							Destroy (gameObject.GetComponent<Drag> ());
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							Debug.Log ("I'm From 2nd trolly");
							gameObject.transform.parent = GameObject.Find ("cart1").transform;
							Debug.Log ("value of Count is " + count);
						}
					}
				}
			}
		}
		// Second drop box: x between 2.96 and 3.63 and y between -0.18 and 0, leading to cart2;
		// its x range does not overlap the first, so one drag frame matches at most one box.
		if (transform.tag == "foldedcloth") {
			if (gameObject.transform.position.x > 2.96) {
				if (gameObject.transform.position.x < 3.63) {
					if (gameObject.transform.position.y > -0.18) {
						if (gameObject.transform.position.y < 0) {
							ProjectManager.playparticles (Particle_name.Task_Complition);			
							ProjectManager.PlaySound (SoundName.dragdrop, false, 0);
							if (nextItem)
								nextItem.SetActive (true);
							if (count == 0)
								GameObject.Find ("redhand").SetActive (false);
							if (count == 1)
								GameObject.Find ("maghand").SetActive (false);
							if (count == 2)
								GameObject.Find ("bluehand").SetActive (false);
							count++;
							if (count == 1)
							{
								GameObject.Find ("maghand").GetComponent<SpriteRenderer> ().enabled = true;
								GameObject.Find ("maghand").GetComponent<Animator> ().enabled = true;
							}
							if (count == 2)
							{
								GameObject.Find ("bluehand").GetComponent<SpriteRenderer> ().enabled = true;
								GameObject.Find ("bluehand").GetComponent<Animator> ().enabled = true;
							}
							gameObject.GetComponent<SpriteRenderer> ().enabled = false;
							gameObject.GetComponent<BoxCollider> ().enabled = false;
							gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
							Destroy (gameObject.GetComponent<Drag> ());
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							iTween.MoveTo (gameObject.transform.GetChild (0).gameObject, iTween.Hash ("y", -0.714, "time", 2.0f, "islocal", true, "easetype", iTween.EaseType.linear));
							Debug.Log ("I'm From 2nd trolly");
							gameObject.transform.parent = GameObject.Find ("cart2").transform;
							Debug.Log ("value of Count is " + count);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// A release that is not a drop hides the sprite again and snaps the object back to where it
	/// was pressed.
	/// </summary>
	void OnMouseUp ()
	{
		Cursor.visible = true;
		if (ActionUpEvent != null) 
		{
			ActionUpEvent ();
		}
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		gameObject.transform.position = objectPosition;
	}

}
