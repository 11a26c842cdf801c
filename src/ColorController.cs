/*
 * Fires named triggers on this object's Animator to fade its transparency in or out or to reset
 * it, so its controller must define these exact trigger names.
 */
using UnityEngine;

public class ColorController : MonoBehaviour {

	public void StartTransparency()
	{
		gameObject.GetComponent<Animator>().SetTrigger("StartTransparency255");
	}

	public void StopTransparency()
	{
		Debug.Log("Triggered");
		gameObject.GetComponent<Animator>().SetTrigger("StartTransparency0");
	}

	public void SetDefault()
	{
		gameObject.GetComponent<Animator>().SetTrigger("DefaultState");
	}
}
