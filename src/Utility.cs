using UnityEngine;

/// <summary>
/// Reads taps and drags from the first touch, with the mouse standing in for it.
/// </summary>
public class Utility {

	/// <summary>
	/// True in the frame a touch or click begins inside the enabled collider.
	/// </summary>
	public static bool isClicked_2D(Collider2D collider)
	{
		if(collider==null || !collider.enabled || getTouched_Phase2D(0)!=TouchPhase.Began)
		{
			return false;
		}
		return collider.OverlapPoint(getPositionVector2());
	}

	/// <summary>
	/// As isClicked_2D, but the collider must be the one found at that point on the given layers.
	/// </summary>
	public static bool isClicked_2Dlayer(Collider2D collider,LayerMask layer)
	{
		return isClicked_2D(collider) && Physics2D.OverlapPoint(getPositionVector2(),layer)==collider;
	}

	/// <summary>
	/// Began, Moved and Ended (in its release frame) for the mouse; Canceled when nothing touches.
	/// </summary>
	public static TouchPhase getTouched_Phase2D(int i)
	{
		if(Input.touchCount>i)
		{
			return Input.GetTouch(i).phase;
		}
		if(i==0)
		{
			if(Input.GetMouseButtonDown(0))
			{
				return TouchPhase.Began;
			}
			if(Input.GetMouseButtonUp(0))
			{
				return TouchPhase.Ended;
			}
			if(Input.GetMouseButton(0))
			{
				return TouchPhase.Moved;
			}
		}
		return TouchPhase.Canceled;
	}

	public static bool isTouched()
	{
		return Input.touchCount>0 || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0);
	}

	/// <summary>
	/// The world point under the first touch, or else the mouse.
	/// </summary>
	public static Vector2 getPositionVector2()
	{
		Vector3 screen=Input.touchCount>0 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
		return Camera.main.ScreenToWorldPoint(screen);
	}
}
