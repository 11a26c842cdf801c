using UnityEngine;

public class CDestroyscoreanim : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// This parameterless method is separate from Object.Destroy. It removes this object.
	/// </summary>
	void Destroy()
    {
        Destroy(this.gameObject);
    }
}
