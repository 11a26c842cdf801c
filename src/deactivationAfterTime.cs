using UnityEngine;

public class deactivationAfterTime : MonoBehaviour
{
	public float endTime;

	float	time;
	bool	isStart;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isStart) {
			time += Time.deltaTime;
			// With endTime at zero or below, the object hides on the first frame after enabling.
			if (time >= endTime) {
				gameObject.SetActive (false);
				time = 0;
				isStart = false;
			}
		}
	}


	/// <summary>
	/// Re-enabling restarts the countdown from zero, so the object can be reused many times.
	/// </summary>
	void OnEnable ()
	{
		isStart = true;
		time = 0;
	}
}
