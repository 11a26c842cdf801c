using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// On the object named "RewardedVideoCaller". A rewarded video that ends Finished sends VideoWatched
/// to the object whose name is stored under "ObjectToFind".
/// </summary>
public class WatchVideo : MonoBehaviour {

	public void ShowRewardedAd()
	{
		if(Advertisement.IsReady("rewardedVideo"))
		{
			ShowOptions options=new ShowOptions();
			options.resultCallback=HandleShowResult;
			Advertisement.Show("rewardedVideo",options);
		}
	}

	void HandleShowResult(ShowResult result)
	{
		if(result==ShowResult.Finished)
		{
			GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
		}
	}
}
