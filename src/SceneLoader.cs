/*
 * Scene loading helpers that also track progress in PlayerPrefs. The string overload unlocks the
 * next level on the way out, and SceneCompletedUpdateSelectionScene counts each scene only once as
 * completed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader {

	public SceneToLoad sceneToLoad;
	public SceneToLoad currentScene;
	public SceneToLoad lastScene;
	
	public static void LoadScene(SceneToLoad loadThisScene)
	{
		SceneManager.LoadScene(loadThisScene.ToString());
	}

	public static void LoadScene(int sceneNumber) {
		SceneManager.LoadScene(sceneNumber);
	}

	public static void LoadSceneByName(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}

	public static void LoadScene(string sceneName)
	{
		// A back navigation skips the unlock step once, and the flag is cleared so the next load
		// unlocks again.
		if(!ProjectManager.BackButton)
		{
			UpdateLocks();
		}

		if(ProjectManager.BackButton)
		{
			ProjectManager.BackButton=false;
		}
		SceneManager.LoadScene(sceneName);
	}

	public static void SceneCompletedUpdateSelectionScene()
	{
		// The scene's own name flags it as done, so NumberOfUnlockScenes goes from 2 to 3 only on
		// the first completion.
		if(PlayerPrefs.GetInt(Application.loadedLevelName)!=1)
		{
			PlayerPrefs.SetInt(("NumberOfUnlockScenes"),PlayerPrefs.GetInt(("NumberOfUnlockScenes"))+1);
			PlayerPrefs.SetInt(Application.loadedLevelName ,1);

		}
	}

	public static void UpdateLocks()
	{
		switch (Application.loadedLevelName)
		{
			case "CheckUp":
		        
				// Leaving CheckUp unlocks Surgery by storing LockID.None under the key that Locker
				// checks.
				PlayerPrefs.SetString(LockID.Surgery+"Lock",LockID.None.ToString());
			break;

			case "Surgery":
				PlayerPrefs.SetString(LockID.babyCleaning+"Lock",LockID.None.ToString());
				break;

			default:
				Debug.Log("Wrong Option is Selected");
				break;
		}

	}


}
