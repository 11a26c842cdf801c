using UnityEngine;

public class CBombDestroy : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Ends the round: sets the timer on the object named "Timmer" to zero and sets Ctimeover,
	/// which also stops bucket generation.
	/// </summary>
	void Dest()
    {

        GameObject.Find("Timmer").GetComponent<CTimer>().timer = 0.0f;
        CCAppController.Ctimeover  = true;
        Destroy(this.gameObject);
    }
}
