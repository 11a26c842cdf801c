/*
 * Controls the start, replay and rewarded-video flow around a mini game in the current scene.
 * Start resets the shared score and time flags and registers itself as DProjectManager.miniGame.
 * It then either opens the replay dialog, when DProjectManager.isReplay was set, or prepares the
 * first screen. The static replayTextCount links the steps. It is -1 outside lastScene and 1 when
 * lastScene is played with ads on. VideoWatched lowers 1 to 0 and stores a per-scene preference
 * that CheckVid reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MiniGame : MonoBehaviour
{
    public GameObject miniGame;
    public GameObject gamePlayDialog;
    public GameObject gameReplayDialog;
    /// <summary>
    /// Static, so its value survives scene reloads such as the one VideoWatched performs.
    /// </summary>
    public static int replayTextCount = -1;
    public bool setTargetScore;
    public int targetScore = 500;
    public GameObject replayText;
    public GameObject replayTextTimes;

    public GameObject score300;
    public GameObject playGame;
    public GameObject miniGameTapOddOne;

    public string lastScene;
    void Start()
    {
        CCAppController.Cscore = 0;
        CCAppController.Ctimeover = false;
        CCAppController.Cbombing = false;
        CCAppController.gameOver = false;

        Debug.LogError("Start");

        DProjectManager.miniGame = this;

        if (DProjectManager.isReplay)
        {
            // The flag is cleared first, so the next load of the scene starts normally.
            DProjectManager.isReplay = false;
            Replay();
        }
        else
        {
            if (DProjectManager.loadSceneName == lastScene)
            {
                // In lastScene with ads on, the score300 object replaces the play button; with ads
                // removed, the scene loads "BabyCleaning" straight away.
                if (PlayerPrefs.GetInt("RemoveAds") != 1)
                {
					replayTextCount = 1;
					score300.SetActive(true);
					playGame.SetActive(false);
				}
				else 
				{
					if (DProjectManager.loadSceneName == lastScene)
					{
						SceneManager.LoadScene("BabyCleaning");
					}
				}
			}
			else
			{
				replayTextCount = -1;
			}
        }

        if (setTargetScore)
        {
            DProjectManager.requiredScore = targetScore;
        }
    }

    /// <summary>
    /// lastScene opens miniGame and any other scene opens miniGameTapOddOne; both dialogs close
    /// either way.
    /// </summary>
    public void StartMiniGame()
    {
        if (DProjectManager.loadSceneName == lastScene)
        {
            miniGame.SetActive(true);
        }
        else
        {
            miniGameTapOddOne.SetActive(true);
        }
        gamePlayDialog.SetActive(false);
        gameReplayDialog.SetActive(false);
    }

    public void Replay()
    {
        miniGame.SetActive(false);
        miniGameTapOddOne.SetActive(false);
        gamePlayDialog.SetActive(false);
        gameReplayDialog.SetActive(true);

        CheckVid();
    }

    void CheckVid()
    {
        // Runs only in lastScene while its scene-named preference is still 0, that is, before
        // VideoWatched has stored 1 for it. A count of 0 is shown as 1, and the UI Image on the
        // object named by the count, such as "1", is enabled.
        if (PlayerPrefs.GetInt("" + DProjectManager.loadSceneName) == 0 && DProjectManager.loadSceneName == lastScene)
        {
            replayText.SetActive(false);
            replayTextTimes.SetActive(true);
            if (replayTextCount == 0)
            {
                replayTextCount = 1;
            }
            if (GameObject.Find("" + replayTextCount) != null)
            {
                GameObject.Find("" + replayTextCount).GetComponent<UnityEngine.UI.Image>().enabled = true;
            }
        }
    }

    public void WatchVideoCaller()
    {
        if (GameObject.Find("RewardedVideoCaller"))
        {
            // This object's name is stored under "ObjectToFind" before the RewardedVideoCaller
            // object is asked to show an ad.
            PlayerPrefs.SetString("ObjectToFind", gameObject.name);
            GameObject.Find("RewardedVideoCaller").GetComponent<WatchVideo>().SendMessage("ShowRewardedAd");
        }
    }

    public void VideoWatched()
    {
        Debug.LogError("VideoWatched Else");
        // Only a watch made while the count is 1 is recorded; the scene reloads in every case.
        if (replayTextCount == 1)
        {
            replayTextCount--;
            PlayerPrefs.SetInt("" + DProjectManager.loadSceneName, 1);
        }
        Application.LoadLevel(DProjectManager.loadSceneName);
        Debug.LogError("VideoWatched");
    }

    public void SceneSelection()
    {
        SceneLoader.LoadScene(5);
    }
}
