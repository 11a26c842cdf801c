/*
 * Pages through three scene-selection panels with Right and Left buttons, keeping one panel of
 * sceneScroll active. Enabling it resets both counters and switches the music to the selection
 * track. right is the current page, 0 to 2. left ends each call equal to right, as long as only
 * these methods change them, so each method adds one and reads the sum to tell which way to move.
 */
using UnityEngine;



public class SceneSelection : MonoBehaviour {
	public static int right=0;
	public static int left;
	public GameObject[] sceneScroll;


	void OnEnable () {

		right = 0;
	    left = 0;
	    ProjectManager.StopSound(SoundName.mainmenu);
		ProjectManager.StopSound(SoundName.gameplay);
		ProjectManager.PlaySound(SoundName.selection,true,0.0f);
	}

	
	// Update is called once per frame
	void Update ()
    {
	}

	/// <summary>
	/// From page 0, right becomes 1 and shows panel 1; from page 1 it becomes 2. A third press
	/// gives 3, which is put back to 2 with nothing changed.
	/// </summary>
	public void Right()
	{
		right=right+1;
		if (right == 1)
        {
			sceneScroll [0].SetActive (false);
			sceneScroll [1].SetActive (true);
			sceneScroll [2].SetActive (false);
			left = left + 1;
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);
		}
		if (right == 2)
        {
			sceneScroll [0].SetActive (false);
			sceneScroll [1].SetActive (false);
			sceneScroll [2].SetActive (true);
			left = left + 1;
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);
		}
		if (right == 3) {
			right = 2;
			print ("Can Move Further");
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);
		}
	}
	/// <summary>
	/// left is raised first. From page 0 it becomes 1 and is reset to 0, with no move. From page 2
	/// it becomes 3, which shows panel 1 and sets both to 1. From page 1 it becomes 2, which shows
	/// panel 0 and sets both to 0.
	/// </summary>
	public void Left()
    {
		left = left + 1;

		if (left == 1) {
			left = 0;
			print ("Can Move TowardsLeft");
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);
		}
		if (left == 2) {
			sceneScroll [0].SetActive (true);
			sceneScroll [1].SetActive (false);
			sceneScroll [2].SetActive (false);

			right = right - 1;
			left = 0;
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);

		}
		if (left == 3) {
			sceneScroll [0].SetActive (false);
			sceneScroll [1].SetActive (true);
			sceneScroll [2].SetActive (false);
			left = 1;
			right = right - 1;
			Debug.Log("Value of Right is "+right);
			Debug.Log("Value of left is "+left);
		}
	}
}
