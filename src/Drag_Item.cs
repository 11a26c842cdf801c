/*
 * Spawns an item out of a scroll list when the player swipes from an entry in the set direction,
 * drags it with the pointer and places or throws it away on release. OnPointerDown records the
 * start point and arms the swipe. While the button is held, Update runs SwipeDedection, which
 * instantiates preFabInst into move once the swipe is long and straight enough. It also runs
 * Drags, which keeps move under the pointer and turns off the ScrollRect. On release EggsUp_Func
 * places move on obj when its tag and position fit, otherwise MissedDrop throws it away.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Drag_Item : MonoBehaviour, IPointerDownHandler
{
	public ScrollRect srct;
	public GameObject preFabInst,move;

	Vector2 firstPressPos,secondPressPos, currentSwip;
	/// <summary>
	/// inst is true when no swipe is pending: Start and each spawn set it, OnPointerDown clears it
	/// and a placed item clears it again; objGen marks a press that can still spawn, and objDrag
	/// blocks detection until the next press.
	/// </summary>
	bool objDrag,inst,objGen;
	/// <summary>
	/// Only the first true flag, in the order down, up, left, right, is tested.
	/// </summary>
	public bool up,down,left,right;
	public Vector3 pos,scl;
	public GameObject obj;
	public float xG,xL,yG,yL;
	public ParticleSystem particl;
	public int i_layer;

	void Start()
	{
		inst = true;
		move = null;
	}
	void Update ()
	{
		if (Input.GetMouseButton (0)) {
			SwipeDedection ();
			Drags ();
		}
		if (Input.GetMouseButtonUp (0)) {
			EggsUp_Func ();
			// Scrolling comes back and the reference is dropped; a missed item has already been
			// set to destroy itself.
			srct.enabled = true;
			move = null;
			objGen = false;

		}
    }
	public void OnPointerDown(PointerEventData eventData)
	{
		firstPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
		objGen = true;
		objDrag = false;
		inst = false;
		OnDrag(eventData);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		srct.enabled = true;
	}
	public void OnDrag(PointerEventData eventData)
	{
		if (currentSwip.y < 0f && currentSwip.x > -0.5f && currentSwip.x < 0.5f) {
		}
	}
	public void SwipeDedection()
	{
		if (objGen && !objDrag) {
			secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
			currentSwip = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			if (!inst) {
				if (down) {
					// Screen.height / 4 is integer division, so at a height of 1080 px the swipe
					// must go more than 270 px down; after Normalize, an x between -0.5 and 0.5
					// keeps it within 30 degrees of straight down.
					if (currentSwip.y < ((Screen.height / 4) * -1)) {
						currentSwip.Normalize ();
						if (currentSwip.y < 0f && currentSwip.x > -0.5f && currentSwip.x < 0.5f) {

							Debug.Log ("down swipe");
							if (!inst) {
								inst = true;
								objGen = false;
								// The prefab is placed at the screen-pixel position, and Drags,
								// called right after in Update, moves it to the pointer's world
								// point.
								move = Instantiate (preFabInst, Input.mousePosition, Quaternion.identity);
								move.transform.localScale = scl;
							}
						}
					}
				} else if (up) {

					if (currentSwip.y > (Screen.height / 4)) {
						currentSwip.Normalize ();
						if (currentSwip.y > 0f && currentSwip.x > -0.5f && currentSwip.x < 0.5f) {

							Debug.Log ("up swipe");
							if (!inst) {
								inst = true;
								objGen = false;
								move = Instantiate (preFabInst, Input.mousePosition, Quaternion.identity);
								move.transform.localScale = scl;
							}
						}
					}
				} else if (left) {
					// Sideways swipes must go farther than a quarter of the screen width, then stay
					// inside +/-0.5 of straight left or right once normalised.
					if (currentSwip.x < ((Screen.width / 4) * -1)) {
						currentSwip.Normalize ();
						if (currentSwip.x < 0f && currentSwip.y > -0.5f && currentSwip.y <0.5f) {
							Debug.Log ("left swipe");
							if (!inst) {
								inst = true;
								objGen = false;
								objDrag = true;
								move = Instantiate (preFabInst, Input.mousePosition, Quaternion.identity);
								move.transform.localScale = scl;
							}
						}
					}
				} 
				else if (right) {
					Debug.Log ("1");
					if (currentSwip.x > (Screen.width / 4)) {
						Debug.Log ("2");
						currentSwip.Normalize ();
						if (currentSwip.x > 0f && currentSwip.y > -0.5f && currentSwip.y < 0.5f) {

							Debug.Log ("right swipe");
							if (!inst) {
								inst = true;
								objGen = false;
								move = Instantiate (preFabInst, Input.mousePosition, Quaternion.identity);
								move.transform.localScale = scl;
							}
						}
					}
				}
			}
		}
	}
	void Drags()
	{
		if (move != null) {
			Vector3 mousePos =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// z is forced to 0 so the item stays on the 2D plane.
			move.transform.position = new Vector3(mousePos.x,mousePos.y,0); 
			srct.enabled = false;
		}
	}
	public void EggsUp_Func()
	{
		// Runs on every release but acts only when this press spawned an item that still exists.
		if (inst && move!=null) {
			if (move.transform.tag == "neclas") {
				if (move.transform.position.x > xG) {
					if (move.transform.position.x < xL) {
						if (move.transform.position.y > yG) {
							if (move.transform.position.y < yL) {
								inst = false;
								// Whatever obj already holds is cleared so only the new item
								// remains.
								for (int i = 0; i < obj.transform.childCount; i++) {
									Destroy (obj.transform.GetChild (i).gameObject);
								}
								move.transform.SetParent (obj.transform);
								if (move != null) {
									particl.Play ();
									move.transform.localPosition = pos;
									move.GetComponent<SpriteRenderer> ().sortingOrder = i_layer;
								}
								move = null;
								return;
							}
						}
					}
				}
				// The right tag outside the box and any other tag both end as a miss.
				MissedDrop ();
			} else {
				MissedDrop ();
			}
		}
	}
	/// <summary>
	/// Gives move a 3D Rigidbody with gravity and a small push along this object's back direction,
	/// shrinks it to 0.3 scale, spins it once in 0.5 s and destroys it after 1 s.
	/// </summary>
	void MissedDrop()
	{
		move.AddComponent<Rigidbody>();
		move.GetComponent<Rigidbody>().AddForce(- transform.forward*10);
		move.GetComponent<Rigidbody>().useGravity = true;
		move.transform.localScale = new Vector2(0.3f,0.3f);
		iTween.RotateBy(move,iTween.Hash("z",360,"time",0.5f,"easetype",iTween.EaseType.linear));
		Destroy(move,1f);
	}
}
