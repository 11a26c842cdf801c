using UnityEngine;

public class FBackgroundChange : MonoBehaviour
{
	private SpriteRenderer spritetochange;
	public Sprite[] backgrounds;	
	// Use this for initialization
	void Awake ()
	{
		spritetochange = gameObject.GetComponent <SpriteRenderer> ();													 
	}

	void Start ()
	{
		// Integer Random.Range excludes the max, so only backgrounds 0 and 1 are ever picked.
		int y = Random.Range (0, 2);
		spritetochange.sprite = backgrounds [y];
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
