using UnityEngine;
using System.Collections;

/// <summary>
/// While enabled, scales its own object to scale over time after delay; disabling it stops
/// that tween only.
/// </summary>
public class iTweenScaleHelper : iTweenHelper {

	public Vector3 scale=Vector3.one;

	protected override Vector3 Target { get { return scale; } }

	protected override void StartTween(Hashtable args)
	{
		iTween.ScaleTo(gameObject,args);
	}
}
