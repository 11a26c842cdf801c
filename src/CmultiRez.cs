/*
 * Sets a fixed 9:16 camera aspect and plays the "Jerk" animation while a bomb is going off in the
 * C game.
 */
using UnityEngine;

public class CmultiRez : MonoBehaviour
{
	private Animator anim;
	// Use this for initialization
	void Awake ()
	{
		anim = gameObject.GetComponent<Animator> ();
	}
	
	void Start ()
	{
		Camera.main.aspect = 0.5625f;
	}
	
	void Update ()
	{
		// The trigger is set again on every frame that Cbombing stays true.
		if (CCAppController.Cbombing) {
			anim.SetTrigger ("Jerk");
		}	
	}
}
