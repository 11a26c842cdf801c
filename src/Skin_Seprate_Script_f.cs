/*
 * Runs a two-tool skin-removal step in which msg chooses the role, either "tool" or "tool1".
 * Dropping a tool on this collider reveals its sprite and enables its script; clicking it then
 * starts the layer animators. packet_tool ends the first cut: it restores the icon and enables the
 * second tool's collider. packet_tool1 ends the second cut: it hides the current packet, plays the
 * completion particles and shows the next packet.
 */
using UnityEngine;
using System.Collections;

public class Skin_Seprate_Script_f : MonoBehaviour 
{
	public GameObject Current_Packet, Next_Packet, Skin_S_T, Skin_S_T1, Skin_S_T_icon, first_layer,first_layer_left,Indicator8,Indicator9;
	public string msg;
	public GameObject otherMomPacket;


	void Start () 
	{
	}
	
	void Update () 
	{

		if(Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
		{
			// Disabling Skin_S_T's collider here means a second click cannot restart the
			// animators; Indicator9 appears 1.2 s later, through waitForIndication, to point at
			// the second cut.
			if(msg=="tool")
			{

				StartCoroutine(waitForIndication());
				ProjectManager.PlaySound (SoundName.remove_layer, false, 0) ;
				first_layer.GetComponent<Animator>().enabled = true;
				Skin_S_T.GetComponent<Animator>().enabled = true;
				Skin_S_T.GetComponent<BoxCollider2D>().enabled = false;

			}

			// The second tool's click leaves its collider on, because packet_tool1 switches it off
			// once the step is done.
			if(msg=="tool1")
			{
				ProjectManager.PlaySound (SoundName.remove_layer, false, 0) ;
				first_layer_left.GetComponent<Animator>().enabled = true;
				Skin_S_T1.GetComponent<Animator>().enabled = true;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		// On drop, the matching tool's SpriteRenderer and its Skin_Seprate_Script_f are both
		// enabled, so the click handling in Update can run on that tool.
		if(msg == "tool")
		{
			Skin_S_T.GetComponent<SpriteRenderer>().enabled = true;
			Skin_S_T.GetComponent<Skin_Seprate_Script_f>().enabled = true;
			Indicator8.SetActive(false);
			ProjectManager.PlaySound (SoundName.dragdrop, false, 0) ;
			Skin_S_T_icon.GetComponent<BoxCollider2D>().enabled = false;
			Skin_S_T_icon.GetComponent<SpriteRenderer>().enabled = false;
		}
		
		if(msg == "tool1")
		{
			Skin_S_T1.GetComponent<SpriteRenderer>().enabled = true;
			Skin_S_T1.GetComponent<Skin_Seprate_Script_f>().enabled = true;
			ProjectManager.PlaySound (SoundName.dragdrop, false, 0) ;
			Skin_S_T_icon.SetActive(false);
			if(Indicator8 != null)
			{
				Indicator8.SetActive(false);
			}
			Indicator9.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the first tool and shows the icon again, and enables Skin_S_T1's collider so the
	/// second tool can be used.
	/// </summary>
	public void packet_tool()
	{
		Skin_S_T_icon.GetComponent<BoxCollider2D>().enabled = true;
		Skin_S_T_icon.GetComponent<SpriteRenderer>().enabled = true;
		Skin_S_T1.GetComponent<BoxCollider2D>().enabled = true;
		Skin_S_T.GetComponent<SpriteRenderer>().enabled = false;
		Indicator8.SetActive(false);
		ProjectManager.StopSound (SoundName.remove_layer) ;
	}

	/// <summary>
	/// Closes the whole packet: the current packet is hidden, and particles play only when a next
	/// packet is assigned.
	/// </summary>
	public void packet_tool1()
	{
		Skin_S_T1.GetComponent<BoxCollider2D>().enabled = false;
		Skin_S_T1.GetComponent<SpriteRenderer>().enabled = false;
		Indicator9.SetActive(false);
		ProjectManager.StopSound (SoundName.remove_layer) ;
		Current_Packet.SetActive(false);
		if (Next_Packet) {
			ProjectManager.playparticles(Particle_name.Task_Complition);
			Next_Packet.SetActive(true); }
		if(otherMomPacket)
			otherMomPacket.SetActive(false);
	}

	IEnumerator waitForIndication()
	{
		yield return new WaitForSeconds(1.2f);
		Indicator9.SetActive(true);
	}
}
