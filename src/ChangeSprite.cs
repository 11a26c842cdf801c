/*
 * Swaps this object's SpriteRenderer sprite, either to one fixed sprite or by stepping through
 * setOfSprites in order.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour {


	public Sprite sp;
	public Sprite[] setOfSprites;
	int current;
	// Use this for initialization
	void Start () {
	
	}

	public void Change()
	{
		gameObject.GetComponent<SpriteRenderer>().sprite=sp;
	}

	public void ChangeNextSprite()
	{
		// Shows the element at current and then advances, so the first call shows element 0.
		gameObject.GetComponent<SpriteRenderer>().sprite=setOfSprites[current];
		current++;
	}
}
