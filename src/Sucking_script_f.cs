using UnityEngine;

public class Sucking_script_f : MonoBehaviour 
{
	public GameObject Suck_tool, Suck_toolIcon,blood1,blood2,blood3,blood4;
	public string msg;
	public GameObject secondLayer,cut1;
	public GameObject nextPacket,CurrentPacket;
	/// <summary>
	/// Like the stitch counter, count is static and shared by the four blood spots, so one hit on
	/// each brings it to 4. It starts from 0 each time the scene's spots start.
	/// </summary>
	private static int count;
	private bool sucked;

	void Start () 
	{
		count = 0;
	}
	
	void Update () 
	{
		
		if(Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
		{
			Suck_toolIcon.SetActive(false);
			Suck_tool.SetActive(true);
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// Both sounds play on every collision, even when msg matches none of the blood names.
		ProjectManager.PlaySound (SoundName.dragdrop, false, 0) ;
		ProjectManager.PlaySound (SoundName.blood_sucking, false, 0) ;
		// Each spot counts once, however often it is hit.
		if(sucked)
			return;
		sucked = true;
		if(msg == "blood1")
		{
			count++;
			blood1.GetComponent<Animator>().SetTrigger("moveNext");
			
		}

		if(msg == "blood2")
		{
			count++;
			blood2.GetComponent<Animator>().SetTrigger("moveNext1");
			
		}
		


		if(msg == "blood3")
		{
			count++;
			blood3.GetComponent<Animator>().SetTrigger("moveNext2");
			
		}

		if(msg == "blood4")
		{
			count++;
			blood4.GetComponent<Animator>().SetTrigger("moveNext3");
			
		}
	

		// AfterBloodAnim runs 1.5 seconds later, which gives time for the last blood animation
		// before the packets swap.
		if(count == 4)
		{
			Invoke("AfterBloodAnim",1.5f);
			count = 0;
		}
	}

	public void AfterBloodAnim()
	{
		if(nextPacket != null)
		{
			ProjectManager.playparticles(Particle_name.Task_Complition);
			nextPacket.SetActive(true);
		
		}
		if(CurrentPacket != null)
		{
			CurrentPacket.SetActive(false);
		}
		if(secondLayer)
			secondLayer.SetActive(false);
		if(cut1)
			cut1.SetActive(false);
	}
}
