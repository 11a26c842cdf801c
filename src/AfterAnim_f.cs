using UnityEngine;

public class AfterAnim_f : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	public void AfterAnim(){
	}

	/// <summary>
	/// Called from an animation event on the spray clip, so the sound starts in step with the
	/// animation frame.
	/// </summary>
	public void After_AnimSpray(){
		ProjectManager.PlaySound (SoundName.spray, false, 0f);
	}

	public void After_Animbandage(){
		ProjectManager.PlaySound (SoundName.bandage,false,0f);
	}
}
