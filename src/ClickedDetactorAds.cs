/*
 * Forwards a tap on this object to another object by sending it the configured message name.
 */
using UnityEngine;

public class ClickedDetactorAds : MonoBehaviour
{
	public GameObject TragetObject;
	public string SendMessageToTraget;

	void OnEnable()
	{
		// A collider is added if missing, so the tap test in Update always has one to check.
		if(!gameObject.GetComponent<BoxCollider2D>())
		{
			gameObject.AddComponent<BoxCollider2D> ();
		}
	}
	
	void Update ()
	{
		// Only the Began phase of the first touch counts, so a held finger sends one message per
		// touch.
		if(Utility.getTouched_Phase2D(0) == TouchPhase.Began && Utility.isClicked_2D (GetComponent<BoxCollider2D> ()) && TragetObject != null)
		{
			TragetObject.SendMessage (SendMessageToTraget);
		}
	}
}
