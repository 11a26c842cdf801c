/*
 * When clicked, swaps Layer1 for Layer2, hands over to the next packet and plays a punch sound.
 */
using UnityEngine;

public class Second_layer_Script_f : MonoBehaviour 
{
	public GameObject Layer1, Layer2, Layer3, nextPacket, currentPacket;
	public bool lastPacket;

	void Start () 
	{
	}
	
	void Update () 
	{

		if(Utility.isClicked_2D(GetComponent<BoxCollider2D>()))
		{
			Layer1.SetActive(false);
			Layer2.SetActive(true);
			// Layer3 is hidden only when this is the last packet and Layer3 is assigned.
			if(lastPacket && Layer3 != null)
			{
				Layer3.SetActive(false);
			}
			if(nextPacket != null)
			{
				nextPacket.SetActive(true);
			}
			if(currentPacket != null)
			{
				currentPacket.SetActive(false);
			}
			ProjectManager.PlaySound (SoundName.puch, false, 0) ;
		}

	}
}
