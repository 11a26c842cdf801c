using UnityEngine;

/// <summary>
/// Shows one of the first four objects in turn: six picks from 0 to 2, then index 3, since
/// Random.Range(3, 4) always returns 3.
/// </summary>
public class CGeneratingObjects : MonoBehaviour
{
	public GameObject[] objects;
	public GameObject parent;
	private Animator anim;
	int x;
	int k;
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
	void Generate()
	{
		if (!CCAppController.Ctimeover&&!alreadyGenerate) {
			for (int i = 0; i < 4; i++) {
				objects [i].SetActive (false);
			}
			parent.SetActive(true);
			if (k >= 6) {
				x = Random.Range (3, 4);
				objects [x].SetActive (true);
				alreadyGenerate = true;
				k = 0;
			} else {
				k++;
				x = Random.Range (0, 3);
				objects [x].SetActive (true);
				alreadyGenerate = true;
			}
		}
	}
	void Down()
	{
		anim.SetTrigger("Down");
	}

}
