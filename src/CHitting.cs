/*
 * Handles taps on one spawned object whose characterType picks the effect. Type 1 adds 5 points,
 * type 2 adds 2 seconds to the timer, type 3 adds 20 points, and type 4 drops a bomb and restarts
 * the scene. Each tap plays this object's sound if volume is on. Taps are ignored while the back
 * screen is up, after time runs out, or during bombing.
 */
using UnityEngine;

public class CHitting : MonoBehaviour
{	
	public int characterType;
	public GameObject parent;
	private Animator anim;
	private GameObject objectinstantiate;
	private GameObject inst;
	public GameObject bomb;
	public GameObject charscore;
	public GameObject coinscore;
	public GameObject time;
	bool coin;
	bool character;
	bool clock;
	void Awake ()
	{
		anim = parent.GetComponent<Animator> ();
	}
	
	void Start ()
	{
	}
	/// <summary>
	/// Clears this type's tapped flag on every activation, so a reused object can score again once
	/// per appearance.
	/// </summary>
	void OnEnable(){
		if (characterType == 3) {
			coin = false;
		}
		if (characterType == 1) {
			character = false;
		}
		if (characterType == 2) {
			clock = false;
		}
	}
	void OnDisable(){
		
	}
	void Update ()
	{
		if (!CCAppController.backScreen) {
			if (!CCAppController.Ctimeover && !CCAppController.Cbombing) {
				if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
					
					if (CCAppController.volume) {
						if (!GetComponent<AudioSource> ().isPlaying) {
							GetComponent<AudioSource> ().Play ();
						}
					}
					// On type 4 the score and C flags are reset and the current scene reloads.
					// Cbombing is set true and then false within this same block.
					if (characterType == 4) {
						Debug.LogError ("Inside Character Type == 4");
						DProjectManager.isReplay = true;
						CCAppController.Cbombing = true;
						objectinstantiate = Instantiate (bomb, transform.position, transform.rotation);
						// Clears the parent generator's guard so CGeneratingObjects.Generate can
						// pick again.
						gameObject.GetComponentInParent<CGeneratingObjects> ().alreadyGenerate = false;
						GetComponent<Renderer> ().enabled = false;
						Debug.LogError ("Application Reloaded");
						CCAppController.Cscore = 0;
						CCAppController.Ctimeover = false;
						CCAppController.Cbombing = false;
						CCAppController.gameOver = false;
						Application.LoadLevel (Application.loadedLevel);
					} else {					
						if (characterType == 1) {
							// The character flag stops a second tap from scoring twice during a
							// single activation.
							if (!character) {
								CCAppController.Cscore += 5;
								character = true;
								anim.SetTrigger ("Scale");
								inst = Instantiate (charscore, transform.position, transform.rotation);
							}
						}
						if (characterType == 2) {
							if (!clock) {
								anim.SetTrigger ("Scale");
								clock = true;
								// Finds the object named "Timmer" by name and raises its CTimer
								// countdown directly, so a clock tap at 3.4 s leaves 5.4 s.
								GameObject tim = GameObject.Find ("Timmer");
								tim.GetComponent<CTimer> ().timer += 2;
								inst = Instantiate (time, transform.position, transform.rotation);
							}
						}
						if (characterType == 3) {
							if (!coin) {
								CCAppController.Cscore += 20;
								coin = true;
								anim.SetTrigger ("Scale");
								inst = Instantiate (coinscore, transform.position, transform.rotation);
							}
						}
					}

				}
			}
		}
	}
}
