/*
 * Holds the game's shared static state, such as scores, flags and screen scale factors, on an
 * object kept across scene loads. Awake computes the width and height ratios against a 480 by 800
 * design size, and the getMWidth and getMHeight helpers multiply design coordinates by them.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class CCAppController : MonoBehaviour

{


	
	/// <summary>
	/// Both stay 0 until an instance's Awake runs, so the helpers return 0 before then.
	/// </summary>
	static float scaleW;
	static float scaleH;
	USocialFB _fBook1;
	private static USocialFB _fBook;
	
	public static bool backScreen = false;
	public static bool gameOver = false;
	public static bool volume=true;
	
	
	public static int Cscore;
	public static int Chighscore;
	
	public static bool Ctimeover =false;


	public static bool Cbombing =false;

	public static int Bscore, Dscore, Escore, Fscore, Fhighscore, FnoOfGames, Dmissed, Ejellylength, scene, animAt;
	public static float Bend;
	public static bool Btilting, Bletstart, Bchalbhai, Dgameover, Dfruitdestroy, Etimeover, Ftimeover;
	public static bool chartBoostShow, chartBoostMainMenu;
	public static bool music = true;
	public static bool IsMusick = true;
	
	/// <summary>
	/// The int overloads truncate: at scaleW 1.5, 101 gives 151 rather than 151.5.
	/// </summary>
	public static int getMWidth (int gWidth)
	{
		return (int)(gWidth * scaleW);
	}
	
	public static float getMWidth (float gWidth)
	{
		return (gWidth * scaleW);
	}
	
	public static int getMHeight (int gHeight)
	{
		return (int)(gHeight * scaleH);	
	}
	
	public static float getMHeight (float gHeight)
	{
		return (gHeight * scaleH);	
	}
	
	
	
	// Use this for initialization	
	void Awake ()
	{
		DontDestroyOnLoad (gameObject);	
		ScreenScaling ();
	}
	
	/// <summary>
	/// The design size is 480 x 800.
	/// </summary>
	void ScreenScaling ()
	{
		// For example, a 720 by 1200 screen gives 1.5 for both ratios.
		scaleW = Screen.width / 480f;
		scaleH = Screen.height / 800f;
	}
	
	
		
	
}
