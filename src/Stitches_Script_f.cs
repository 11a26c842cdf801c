using UnityEngine;

public class Stitches_Script_f : MonoBehaviour 
{
	public GameObject Current_Packet, Next_Packet, Stithches_icon,Stithches;
	public string msg;
	/// <summary>
	/// count is static and shared by every stitch instance, so the nine stitches together bring it
	/// to 9, after which it resets. It starts from 0 each time the scene's stitches start.
	/// </summary>
	private static float count;
	private bool stitched;

	void Start () 
	{
		count = 0;
	}
	
	void Update () 
	{
		
		if(Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
		{
			Stithches.SetActive(true);
		}
	}

	/// <summary>
	/// The first collision with a msg from "1" to "9" adds one to count; repeated hits on the same
	/// stitch do not.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		Stithches.SetActive(true);
		if(stitched)
			return;
		stitched = true;
		if(msg == "1")
		{
			Destroy(GameObject.Find("stitches-layer1"));
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
			count++;
		}
		if(msg == "2")
		{
			Destroy(GameObject.Find("stitches-layer2"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "3")
		{
			Destroy(GameObject.Find("stitches-layer3"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "4")
		{
			Destroy(GameObject.Find("stitches-layer4"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "5")
		{
			Destroy(GameObject.Find("stitches-layer5"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "6")
		{
			Destroy(GameObject.Find("stitches-layer6"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "7")
		{
			Destroy(GameObject.Find("stitches-layer7"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "8")
		{
			Destroy(GameObject.Find("stitches-layer8"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		if(msg == "9")
		{
			Destroy(GameObject.Find("stitches-layer9"));
			count++;
			ProjectManager.PlaySound (SoundName.stich, false, 0) ;
		}
		// The icon is hidden and the packets are swapped only once the shared count reaches
		// exactly 9.
		if(count == 9)
		{
			Stithches_icon.SetActive(false);
			if(Next_Packet)
			{
				Next_Packet.SetActive(true);
				ProjectManager.playparticles(Particle_name.Task_Complition);
			}
			Current_Packet.SetActive(false);
			count = 0;
		}
	}
}
