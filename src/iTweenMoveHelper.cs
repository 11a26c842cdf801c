using UnityEngine;

/// <summary>
/// While enabled, moves its own object to position over time after delay; disabling it stops
/// that tween only.
/// </summary>
public class iTweenMoveHelper : MonoBehaviour {

	public Vector3 position;
	public float time=1f;
	public float delay;
	iTween tween;

	void OnEnable()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",position.x,"y",position.y,"z",position.z,"time",time,"delay",delay,"easetype",iTween.EaseType.linear));
		iTween[] tweens=GetComponents<iTween>();
		tween=tweens[tweens.Length-1];
	}

	void OnDisable()
	{
		if(tween)
		{
			tween.enabled=false;
			Destroy(tween);
		}
	}
}
