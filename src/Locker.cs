using UnityEngine;

/// <summary>
/// Lock overlay on a level button; it disables the parent Button until the saved key marks it
/// unlocked.
/// </summary>
public class Locker : MonoBehaviour {



	public GameObject unlockPopUp;
	public LockID lockID;
	public bool unlockPanel;


	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
		Lock();
		Check();
	}

	void Check()
	{
		// A level is unlocked when PlayerPrefs stores the string of LockID.None under its own
		// LockID name and "Lock", apart from the int flag kept under the scene's name.
		if(PlayerPrefs.GetString(lockID+"Lock")==LockID.None.ToString())
		{
			Unlock();
		}
	}

	void Lock()
	{
		if(unlockPanel)
		{
			print("Mojen");
		}
		else
		{
			// The parent must have a UI Button.
			gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().interactable=false;
		}
	}

	void Unlock()
	{
		gameObject.transform.parent.GetComponent<UnityEngine.UI.Button>().interactable=true;
		// Destroying the overlay removes the lock visuals for good.
		Destroy(gameObject);
	}

	public void UnlockDialogueBox()
	{
		unlockPopUp.SetActive(true);
	}

	public void CloseUnlockDialogueBox()
	{
		unlockPopUp.SetActive(false);
	}
}
