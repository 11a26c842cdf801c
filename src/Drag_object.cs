/*
 * Drags an object with the pointer and snaps it back to its start on release, showing HintObject
 * while it is held and Partical only while it is not.
 */
using UnityEngine;

public class Drag_object : MonoBehaviour
{
	private Vector2 offset;
	private float x,y,z;
	private float distance = 10f;
	public float moveAway = 1.5f;
	private Vector3 initialPos = new Vector3(0f,0f,0f);
	public GameObject HintObject;
	public GameObject Partical;
	// Use this for initialization
	void Start ()
	{
		initialPos = gameObject.transform.position;
	}
	void OnMouseDrag ()
	{
		Vector3 mousePoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y,distance);
		Vector3 mousePos = Camera.main.ScreenToWorldPoint (mousePoint);
		transform.position = new Vector2 (mousePos.x + offset.x, mousePos.y + offset.y);
	}
	void OnMouseUp()
	{
		transform.position = initialPos;
		if (HintObject != null)
		{
			HintObject.SetActive(false);
		}
		if (Partical != null)
		{
			Partical.SetActive(true);
		}
	}
	void OnMouseDown ()
	{
		ProjectManager.PlaySound (SoundName.buttonpress, false, 0);
		// The y part adds moveAway (1.5 by default), so while dragged the object rides that far
		// above the grab point, measured from what Utility.getPositionVector2 returns.
		offset = new Vector2 (gameObject.transform.position.x - Utility.getPositionVector2().x,gameObject.transform.position.y+moveAway - Utility.getPositionVector2().y);
		if (HintObject != null)
		{
			HintObject.SetActive(true);
		}
		if (Partical != null)
		{
			Partical.SetActive(false);
		}
	}
}
