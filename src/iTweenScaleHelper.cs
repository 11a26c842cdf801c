using UnityEngine;

/// <summary>
/// While enabled, scales its own object to scale over time after delay; disabling it stops
/// that tween only.
/// </summary>
public class iTweenScaleHelper : MonoBehaviour {

	public Vector3 scale=Vector3.one;
	public float time=1f;
	public float delay;
	iTween tween;

	void OnEnable()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("x",scale.x,"y",scale.y,"z",scale.z,"time",time,"delay",delay,"easetype",iTween.EaseType.linear));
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
