using UnityEngine;
using System.Collections;

/// <summary>
/// While enabled, runs one linear tween of its own object over time after delay; disabling it
/// stops that tween only. The subclass picks the tween and its target.
/// </summary>
public abstract class iTweenHelper : MonoBehaviour {

	public float time=1f;
	public float delay;
	iTween tween;

	/// <summary>
	/// Starts the tween on this object with the given arguments.
	/// </summary>
	protected abstract void StartTween(Hashtable args);

	protected abstract Vector3 Target { get; }

	void OnEnable()
	{
		StartTween(iTween.Hash("x",Target.x,"y",Target.y,"z",Target.z,"time",time,"delay",delay,"easetype",iTween.EaseType.linear));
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
