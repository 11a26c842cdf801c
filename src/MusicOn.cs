/*
 * Starts this object's AudioSource once at scene start, if music is enabled.
 */
using UnityEngine;

public class MusicOn : MonoBehaviour
{


	void Start ()
	{
		if (CCAppController.music) {
			GetComponent<AudioSource> ().Play ();
		}
	}

	void Update ()
	{
	
	}
}
