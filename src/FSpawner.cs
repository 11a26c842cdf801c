/*
 * Runs the F game's rounds. Each round lays out a grid of one character's sprites in which exactly
 * one cell uses the second prefab. A tap through FSpriteClick calls DestroyGameObjects, which
 * clears the grid, spawns the next round and grows the grid. Once Ftimeover is set, Update clears
 * the grid every frame and resets the growth counters.
 */
using UnityEngine;
using System.Collections;

public class FSpawner : MonoBehaviour
{
	public Vector3 position;
	public GameObject[] character1;
	public GameObject[] character2;
	public GameObject[] character3;
	public GameObject[] character4;	
	public GameObject[] character5;
	public GameObject[] character6;
	public GameObject[] character7;
	public GameObject[] character8;	
	public GameObject[] character9;
	public GameObject[] character10;	
    /// <summary>
    /// These initializers read Screen and CCAppController when the component is created, so the
    /// layout uses the screen size at that moment.
    /// </summary>
    private float offset = CCAppController.getMWidth(10);
	private float spriteWidth = CCAppController.getMWidth(75);
	private float spriteHeight =  CCAppController.getMHeight(100);
	private int noOfRows =  2;
	private int noOfColumns =  2;
	/// <summary>
	/// Sixteen slots hold the largest grid, 4 by 4.
	/// </summary>
	private GameObject[] sprites= new GameObject[16];
	private float screenCenterX = Screen.width / 1.888f;//get center of screen
	private float screenCenterY = Screen.height / 1.6f;
	private static bool increaseColumn;

		private GameObject[] character=new GameObject[2];

	

	public ArrayList charList= new ArrayList();
	void Start ()
	{
	}

	/// <summary>
	/// Spawns the first round in Awake, after clearing Ftimeover and the shared click lock.
	/// </summary>
	void Awake ()
	{
		position = new Vector3 (0f, 0f, 0f);
		CCAppController.Ftimeover = false;
		FSpriteClick.isClicked = false;
		charList.Add(character1);
		charList.Add(character2);
		charList.Add(character3);
		charList.Add(character4);		
		charList.Add(character5);
		charList.Add(character6);
		charList.Add(character7);
		charList.Add(character8);		
		charList.Add(character9);
		charList.Add(character10);
		SpawnGameObjects();	
	}

	
	void SpawnGameObjects ()
	{	
		int pair=Random.Range(0,10);
		// One of the ten arrays is picked. Element 0 fills the ordinary cells and element 1 fills
		// the single odd cell.
		character=(GameObject[])charList[pair];
		
		
		// The first centre sits (columns - 1) × spriteWidth left of the centre point. With 2
		// columns and a width of 75 it sits 75 left, and the next is 120 to the right, since
		// columns step by 1.6 widths.
		float currentPositionX = screenCenterX - ((noOfColumns - 1) * spriteWidth);
		float currentPositionY = screenCenterY + ((noOfRows - 1) * spriteHeight);
		int spriteNoOfIndex = 0;
		// hitIndex names, in row-major order, the one cell that gets the odd prefab.
		int hitIndex = Random.Range(0,noOfRows*noOfColumns);
		for (int row = 0; row < noOfRows; row++) {
			for (int column = 0; column < noOfColumns; column++) {
				// z = 10 places each sprite 10 units in front of the camera.
				position = Camera.main.ScreenToWorldPoint (new Vector3 (currentPositionX, currentPositionY, 10));
				if (hitIndex == spriteNoOfIndex) {
					sprites [spriteNoOfIndex] = Instantiate (character[1], position, Quaternion.identity);
					
				} else {
					sprites [spriteNoOfIndex] = Instantiate (character[0], position, Quaternion.identity);
					
				}					
				currentPositionX += (spriteWidth * 1.6f);
				spriteNoOfIndex++;
				
			}			
			currentPositionY -= (spriteHeight * 2.45f);
			currentPositionX = screenCenterX - ((noOfColumns - 1) * spriteWidth);
		}
	}

	public void DestroyGameObjects ()
	{		
			for (int i = 0; i < sprites.Length; i++) {
				if (sprites [i] != null)
					Destroy (sprites [i]);
			}
			// The grid grows after the new spawn, so a larger size first appears in the round
			// after this one.
			if (!CCAppController.Ftimeover) {
					SpawnGameObjects ();
					increaseSprites ();
			}
		
		
		
	}

	/// <summary>
	/// With inrow starting at 1, the first call adds a row (2x2 to 3x2) and the third call adds a
	/// column (3x3). After that, growth alternates on every second call, with each side capped at
	/// 4.
	/// </summary>
	private void increaseSprites ()
	{
		inrow++;
		if (inrow == 2) {
			inrow = 0;
			if (increaseColumn) {
				if (noOfColumns < 4) {
					noOfColumns++;
					
				}	
				increaseColumn = false;
			} else {
				if (noOfRows < 4) {
					noOfRows++;
					
				}
				increaseColumn = true;
			}
		}
	}

	/// <summary>
	/// Static like increaseColumn, so both survive scene loads; Update resets them once time runs out.
	/// </summary>
	private static int inrow = 1;
	// Update is called once per frame
	void Update ()
	{
		
		
		// While time is over, this clears the grid every frame without respawning and restores the
		// growth counters for the next game.
		if (CCAppController.Ftimeover) {
			inrow = 1;
			increaseColumn = false;
			DestroyGameObjects ();
		}
	}
}
