/*
 * Draws the stored high score as an IMGUI label, with its font size and position scaled from the
 * 480 by 800 design size. Update copies Chighscore into the shared text each frame, and OnGUI
 * draws it.
 */
using UnityEngine;

public class CFinalHighScore : MonoBehaviour
{
	public GUIStyle bubbleStyle;
	public int fontSize;
	
	public Vector2 ScorePos;
	Vector3 rectPosition;

	/// <summary>
	/// Static, so every instance shows the same text, and a value given through SetText lasts only
	/// until the next Update.
	/// </summary>
	static string _bubbleTxt;

	void Awake()
	{
		rectPosition = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		bubbleStyle.fontSize = Mathf.FloorToInt (CCAppController.getMWidth (fontSize));
	}
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void  Update ()
	{
		_bubbleTxt = "" + CCAppController.Chighscore;
	}
	
	void OnGUI()
	{
			GUI.Label (new Rect (CCAppController.getMWidth (ScorePos.x), CCAppController.getMHeight (ScorePos.y), 0, 0), _bubbleTxt, bubbleStyle);
	}
	
	public static void SetText(string bubbleTxt)
	{
		_bubbleTxt = bubbleTxt;
	}	
}
