using UnityEngine;

public class CGamePlayCount : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start ()
	{
		
		
		
		// On first run, stores 0 so the key exists. Later runs load the saved high score into
		// Chighscore.
		if (PlayerPrefs.HasKey ("CHighScore") == false) {
			PlayerPrefs.SetInt ("CHighScore", 0);
			CCAppController.Chighscore = 0;
	
		} else {
			CCAppController.Chighscore = PlayerPrefs.GetInt ("CHighScore");
			
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		
		
	
	}
}
