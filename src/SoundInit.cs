/*
 * Starts looping background music on a persistent object. The static AudioBegin flag stops later
 * copies from setting up a second source, and Audio clears that flag when it destroys "GamePlayM".
 */
using UnityEngine;

public class SoundInit : MonoBehaviour
{
	public AudioClip SoundClip;

	[HideInInspector]
	public AudioSource SoundSource;
	public static bool AudioBegin = false;
	
	// Use this for initialization
	void Awake ()
	{
		if (!AudioBegin) {
			if (CCAppController.IsMusick) {
				// DontDestroyOnLoad keeps this object and its new AudioSource playing across scene
				// loads.
				GameObject.DontDestroyOnLoad (gameObject);

				SoundSource = gameObject.AddComponent<AudioSource> ();	
				SoundSource.loop = true;		
				SoundSource.clip = SoundClip;
				SoundSource.volume = 1f;
				SoundSource.Play ();
				AudioBegin = true;
			}
		}
	}
	void Start ()
	{
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
