/*
 * Shows the F game's best score as a scaled label and, 0.01 s after starting, loads the scene
 * named by DProjectManager.loadSceneName.
 */
using UnityEngine;

public class FFinalHighScore : MonoBehaviour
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
		// Invoke takes the method name as a string, so Load must keep that exact name.
		Invoke ("Load", 0.01f);
	}

	public void Load ()
	{
		SceneLoader.LoadScene (DProjectManager.loadSceneName); 
	}
	// Update is called once per frame
	void Update ()
	{
		// The text is rebuilt from Fhighscore every frame, which overrides SetText.
		_bubbleTxt = string.Empty + CCAppController.Fhighscore;
	}

	void OnGUI ()
	{
		GUI.Label (new Rect (CCAppController.getMWidth (ScorePos.x), CCAppController.getMHeight (ScorePos.y), 0, 0), _bubbleTxt, bubbleStyle);		
	}

	public static void SetText (string bubbleTxt)
	{	
		_bubbleTxt = bubbleTxt;		
	}
	
}
