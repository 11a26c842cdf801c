using UnityEngine;

public class FSpriteClick : MonoBehaviour
{
	private GameObject spawner;
	/// <summary>
	/// Static, so one tap locks out every cell until CallDestroy clears it 0.5 s later, or a new
	/// game's FSpawner does.
	/// </summary>
	public static bool isClicked=false;
	public bool isOdd;
	// Use this for initialization	
	void Start ()
	{
	
	}

	void Update ()
	{
		if (!CCAppController.backScreen) {		
			if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !isClicked) {
				if (CCAppController.volume) {
					GetComponent<AudioSource> ().Play ();
				}
				// Every tap counts as a game; only the odd cell adds a point.
				CCAppController.FnoOfGames++;
				isClicked = true;
				if (isOdd) {
					CCAppController.Fscore++;
					gameObject.transform.GetChild (0).gameObject.SetActive (true);
					Invoke ("CallDestroy", 0.5f);
				} else {
					gameObject.transform.GetChild (0).gameObject.SetActive (true);
					Invoke ("CallDestroy", 0.5f);
				}
			}
		}
	}

	void CallDestroy ()
	{
		isClicked = false;
		// Needs a scene object named "spawner" that carries FSpawner.
		spawner = GameObject.Find ("spawner");
		spawner.GetComponent<FSpawner> ().DestroyGameObjects ();
	}
}
