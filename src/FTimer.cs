/*
 * Counts down the F round's time, draws it as a two-digit label, and on reaching zero sets
 * Ftimeover, which makes FSpawner stop spawning. It also shows timeOver and disables itself.
 */
using UnityEngine;

public class FTimer : MonoBehaviour
{
	public GameObject timeOver;
	public float timer;
	public GUIStyle testFont;
	private string secondsText;
	public static string totalTime;
	public Vector2 timerPosition;
	bool GameEnd;

	void Start ()
	{		
		GameEnd = false;
	}
	
	void Update ()
	{
		
	}

	/// <summary>
	/// Disabling the object ends the countdown, so the time-over steps run once.
	/// </summary>
	void FixedUpdate ()
	{	
		if (!GameEnd) {
			timer -= Time.deltaTime;
		}
		if (timer <= 0) {
			GameEnd = true;
			CCAppController.Ftimeover = true;
			timeOver.SetActive(true);
			gameObject.SetActive(false);
		}
		// Truncation means 9.7 shows as "09", and a remainder just below zero shows as "00".
		int seconds = (int)(timer);		
		secondsText = seconds.ToString ();
		if (secondsText.Length == 1) {
			secondsText = "0" + secondsText;
		}
	}	
	
	void OnGUI ()
	{	
		testFont.fontSize = (int)CCAppController.getMWidth (30.5f);
		totalTime = secondsText;
		GUI.Label (new Rect (CCAppController.getMWidth(timerPosition.x), CCAppController.getMHeight(timerPosition.y), 0, 0), totalTime, testFont);		
	}	
	
}
