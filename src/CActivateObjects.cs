/*
 * Drives spawning: at random gaps of 0.2 to 1 second it sends "Generate" to one randomly chosen
 * bucket, and it stops rescheduling once the back screen opens or time runs out.
 */
using UnityEngine;

public class CActivateObjects : MonoBehaviour
{
	public GameObject[] buckets;
	public float delay;

	void Start ()
	{

		delay=Random.Range (0.2f,1.0f);
		Invoke ("GenerateBucketNumber",delay);
		
	
	}

	void Update ()
	{
		

		
	}
	void GenerateBucketNumber()
	{

		if (CCAppController.backScreen == false && CCAppController.Ctimeover == false) {
		
			delay=Random.Range (0.2f,1.0f);
			// Integer Random.Range excludes 9, so indices 0 to 8 are picked and buckets needs at
			// least nine entries.
			buckets [Random.Range (0, 9)].SendMessage ("Generate");
			Invoke ("GenerateBucketNumber",delay);

		}

		
	}
}
