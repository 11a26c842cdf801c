/*
 * Loads the F best score from PlayerPrefs into CCAppController, creating the key with 0 if it is
 * absent.
 */
using UnityEngine;

public class FGamePlayCount : MonoBehaviour
{	
	void Start ()
	{	
		if (!PlayerPrefs.HasKey ("FHighScore")) {
			PlayerPrefs.SetInt ("FHighScore", 0);
			CCAppController.Fhighscore = 0;
		} else {
			CCAppController.Fhighscore = PlayerPrefs.GetInt ("FHighScore");
		}
	}
	
	void Update ()
	{
	}
}
