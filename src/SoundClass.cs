/*
 * Pairs an AudioSource with its SoundName id for inspector lists.
 */
using UnityEngine;

[System.Serializable]
public class SoundClass {
	
	public AudioSource soundClip;
	public SoundName id;
}
