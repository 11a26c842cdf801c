using UnityEngine;

/// <summary>
/// Holds the Vungle placement that the ad code asks for. Kept across scene loads from the splash,
/// it starts game time and sound again when a Vungle video has finished.
/// </summary>
public class VungleScript : MonoBehaviour {

	public static string vunglePlacementID;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	void OnEnable () {
		Vungle.videoFinished += VideoFinished;
	}

	void OnDisable () {
		Vungle.videoFinished -= VideoFinished;
	}

	/// <summary>
	/// ChartBoostGeneric stops time and sound while the video plays; the sound comes back as the
	/// toggle holds it (IsSoundOn == 1 means muted).
	/// </summary>
	void VideoFinished () {
		Time.timeScale = 1;
		AudioListener.volume = PlayerPrefs.GetInt ("IsSoundOn") == 1 ? 0 : 1;
	}
}
