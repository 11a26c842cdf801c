using UnityEngine;
using System.Collections;

/// <summary>
/// Drives a dialog that pages through items with Next and Back buttons, showing one item at a time.
/// Item clicks play particles, change the sprite of a placed object found by name, and send a
/// message to target. Closing the dialog can forward a message to target when onCloseSendMessage is
/// set.
/// </summary>
public class NextBackGenericSelection : MonoBehaviour {

	public GameObject[] items;
	public GameObject NextBtn;
	public GameObject BackBtn;
	public GameObject DialogBox;

	public bool onCloseSendMessage;
	public string message;
	public GameObject target;

	public Sprite[] sprites;
	public string messageOnItemClicked;
	public string toFindPlacedObject;

	public GameObject[] hairs;

	/// <summary>
	/// Starts at 1, so the first Next shows items[2] and the first Back shows items[0].
	/// </summary>
	int index=1;

	void Start () {


	}

	IEnumerator WaitVO()
	{
		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(10f);
		StartCoroutine(WaitVO());
	}

	void Place()
	{
		ProjectManager.packetParticle.PlayParticle();
		SceneLoader.SceneCompletedUpdateSelectionScene();
		SetAllFalsePlaced();
		// Cleared before CloseDialog, so placing an item does not also send message to target.
		onCloseSendMessage=false;
		CloseDialog();
	}
	
	void CloseDialog()
	{
		DialogBox.SetActive(false);
		if(onCloseSendMessage)
		{
			target.SendMessage(message);
		}
	}

	void Next()
	{
		BackBtn.SetActive(true);
		
		index=index+1;
		
		SetAllFalse();
		
		items[index].SetActive(true);
		
		// With four items, Next reaching index 3 hides NextBtn, and Back reaching 0 hides BackBtn.
		if(index==items.Length-1)
		{
			NextBtn.SetActive(false);
		}
	}
	
	void Back()
	{
		NextBtn.SetActive(true);
		
		index=index-1;
		
		SetAllFalse();
		
		items[index].SetActive(true);
		
		if(index==0)
		{
			BackBtn.SetActive(false);
		}
	}
	
	void SetAllFalse()
	{
		foreach(GameObject g1 in items)
		{
			g1.SetActive(false);
		}
	}


	void SetAllFalsePlaced()
	{
	}

	void SetAllFalsePlacedHairs()
	{
		foreach(GameObject g1 in hairs)
		{
			g1.SetActive(false);
		}
	}

	void ItemClicked(int Index)
	{
		ProjectManager.packetParticle.PlayParticle();
		GameObject.Find(toFindPlacedObject).GetComponent<SpriteRenderer>().sprite=sprites[Index];
		target.SendMessage(messageOnItemClicked);
	}

	void HairItemClicked(int Index)
	{
		ProjectManager.complParticle.PlayParticle();
		SetAllFalsePlacedHairs();
		hairs[index].SetActive(true);
		target.SendMessage(message);
	}
}
