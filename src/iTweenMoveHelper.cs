using UnityEngine;
using System.Collections;

/// <summary>
/// While enabled, moves its own object to position over time after delay; disabling it stops
/// that tween only.
/// </summary>
public class iTweenMoveHelper : iTweenHelper {

	public Vector3 position;

	protected override Vector3 Target { get { return position; } }

	protected override void StartTween(Hashtable args)
	{
		iTween.MoveTo(gameObject,args);
	}
}
