using UnityEngine;

public class Audio : MonoBehaviour
{
	void Awake ()
	{
		// Destroying a surviving "GamePlayM" and clearing AudioBegin lets SoundInit start its
		// music again.
		GameObject thing = GameObject.Find ("GamePlayM");
		if (thing) {
            SoundInit.AudioBegin = false;
			Destroy (thing);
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
