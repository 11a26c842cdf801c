/*
 * Draws the F game's running score, prefixed with "Score : ", as a label scaled to the screen.
 */
using UnityEngine;

public class FHighScore : MonoBehaviour
{
	
	public GUIStyle bubbleStyle;
	public int fontSize;
	public Vector2 ScorePos;
	static string _bubbleTxt;
	Vector3 rectPosition;
	
	
	// Use this for initialization
	void Awake ()
	{		
		rectPosition = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		bubbleStyle.fontSize = Mathf.FloorToInt (CCAppController.getMWidth (fontSize));
		
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The text is refreshed each frame from Fscore, which replaces anything set through
		// SetText.
		_bubbleTxt = "Score : " + CCAppController.Fscore;	
	}

	void OnGUI ()
	{
		GUI.Label (new Rect (CCAppController.getMWidth(ScorePos.x), CCAppController.getMHeight(ScorePos.y), 0, 0), _bubbleTxt, bubbleStyle);
		
	}

	public static void SetText (string bubbleTxt)
	{	
		_bubbleTxt = bubbleTxt;		
	}
	
}
