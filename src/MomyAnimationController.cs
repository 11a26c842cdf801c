/*
 * Sets lip sprites on lipExpression, indexing lips by the LipAnim value, and can revert to lips[0]
 * after a delay. It registers with ProjectManager in Start and stops the menu and selection music
 * when enabled.
 */
using UnityEngine;
using System.Collections;

public class MomyAnimationController : MonoBehaviour {

	public GameObject lipExpression;
	public Sprite[] lips;

	// Use this for initialization
	void Start () {
	
		ProjectManager.LipsChange=this;
	}

	void OnEnable()
	{
		ProjectManager.StopSound(SoundName.mainmenu);
		ProjectManager.StopSound(SoundName.selection);
	}

	
	public IEnumerator ChangeExpression(LipAnim lipAnim,float animtime)
	{
		// The enum's integer value is used as the index, so lips needs an entry for each value
		// used.
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[((int)lipAnim)];
		yield return new WaitForSeconds(animtime);
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[0];
	}

	public void MommyChangeExpression(LipAnim lipAnim,float animtime)
	{
		StartCoroutine(ChangeExpression(lipAnim,animtime));
	}

	public void ChangeLipAnim(LipAnim lipAnim)
	{
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[((int)lipAnim)];
	}
}
