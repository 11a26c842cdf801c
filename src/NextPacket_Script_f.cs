/*
 * Advances a multi-step sequence when this object's 2D collider is clicked: it plays a button
 * sound, then shows the optional indication and the next packet, hides the other packet and the
 * skin layer, and retires the current packet.
 */
using UnityEngine;

public class NextPacket_Script_f : MonoBehaviour 
{
	public GameObject nextPacket,currentPacket,skinLayer,Indication;
	public bool LastPacket = false;
	public GameObject otherMomPacket;

	void Start () 
	{
	}
	
	void Update () 
	{
		if(Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
		{
			ProjectManager.PlaySound (SoundName.buttonpress, false, 0) ;
			if(Indication != null)
			{
				Indication.SetActive(true);
			}

			if(nextPacket)
				nextPacket.SetActive(true);
			if(otherMomPacket)
				otherMomPacket.SetActive(false);
			// A non-last packet is switched off entirely, while the last one stays active and only
			// has its sprite and first child hidden.
			if(!LastPacket)
			{
				if(currentPacket)
					currentPacket.SetActive(false);
			}
			else
			{
				currentPacket.GetComponent<SpriteRenderer>().enabled = false;
				currentPacket.transform.GetChild(0).gameObject.SetActive(false);
			}
			if(skinLayer != null)
			{
				skinLayer.SetActive(false);
			}
		}
	}
}
