using UnityEngine;

public class Audio : MonoBehaviour
{
	void Awake ()
	{
		// Destroying a surviving "GamePlayM" and clearing AudioBegin lets SoundInit start its
		// music again.
		GameObject gamePlayMusic = GameObject.Find ("GamePlayM");
		if (gamePlayMusic) {
            SoundInit.AudioBegin = false;
			Destroy (gamePlayMusic);
		}
	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
