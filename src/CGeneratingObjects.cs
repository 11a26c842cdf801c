/*
 * Shows one of the first four objects under an animated parent each time Generate runs while the C
 * round's time is left. The alreadyGenerate flag blocks any further generation until something
 * clears it, which CHitting does when a type 4 object is tapped.
 */
using UnityEngine;

public class CGeneratingObjects : MonoBehaviour
{
	public GameObject[] objects;
	public GameObject parent;
	private Animator anim;
	int index;
	int picks;
	[HideInInspector]
	public bool alreadyGenerate;
	void Awake() {
		anim = parent.GetComponent<Animator> ();
	}
	void Start ()
	{		
	}

	void Update ()
	{
		
	}
	/// <summary>
	/// Generate hides objects 0 to 3, shows the parent, then activates exactly one of them.
	/// </summary>
	void Generate()
	{
		if (!CCAppController.Ctimeover&&!alreadyGenerate) {
			for (int i = 0; i < 4; i++) {
				objects [i].SetActive (false);
			}
			parent.SetActive(true);
			// Each ordinary pick shows objects 0 to 2 and counts up. Once picks reaches 6, the
			// integer Random.Range(3, 4) always yields 3, so the seventh pick shows objects[3] and
			// the count starts over.
			if (picks >= 6) {
				index = Random.Range (3, 4);
				objects [index].SetActive (true);
				alreadyGenerate = true;
				picks = 0;
			} else {
				picks++;
				index = Random.Range (0, 3);
				objects [index].SetActive (true);
				alreadyGenerate = true;
			}
		}
	}
	void Down()
	{
		anim.SetTrigger("Down");
	}

}
