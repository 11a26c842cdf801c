/*
 * Moves this renderer to a chosen sorting layer and order, either in Start or on demand, and can
 * put back the values it had before.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour {

	public int sortingOrder=0;
	public string layer;
	int currentSortingOrder;
	string currentLayer;
	public bool OnStartSet;

	// Use this for initialization
	void Start () {
		// Saved before any change, so ReSetSorting restores the renderer's original layer and
		// order.
		currentLayer=gameObject.GetComponent<Renderer>().sortingLayerName;
		currentSortingOrder=gameObject.GetComponent<Renderer>().sortingOrder;

		if(OnStartSet)
		{
			gameObject.GetComponent<Renderer>().sortingLayerName=layer;
			gameObject.GetComponent<Renderer>().sortingOrder=sortingOrder;
		}
	}

	public void SetSorting()
	{
		gameObject.GetComponent<Renderer>().sortingLayerName=layer;
		gameObject.GetComponent<Renderer>().sortingOrder=sortingOrder;
	}

	public void ReSetSorting()
	{
		gameObject.GetComponent<Renderer>().sortingLayerName=currentLayer;
		gameObject.GetComponent<Renderer>().sortingOrder=currentSortingOrder;
	}
}
