using UnityEngine;

public class CAnimationReset : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Clears alreadyGenerate on the parent CGeneratingObjects so the slot can spawn again, then
	/// hides this object.
	/// </summary>
	void Reset()
    {
		gameObject.GetComponentInParent<CGeneratingObjects> ().alreadyGenerate = false;
		gameObject.SetActive (false);
    }
}
