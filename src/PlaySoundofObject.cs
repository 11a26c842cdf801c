using UnityEngine;

/// <summary>
/// Plays or stops one named sound through the shared sound manager.
/// </summary>
public class PlaySoundofObject : MonoBehaviour {

	public SoundName name;
	public bool PlaySoundOnStart;

	// Use this for initialization
	void Start () {
	
		if(PlaySoundOnStart)
		{
			SoundOfObject();
		}
	}

	void SoundOfObject()
	{
		ProjectManager.PlaySound(name,false,0);
	}

	public void StopSound()
	{
		ProjectManager.StopSound(name);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
