/*
 * A second lip controller, reached through ProjectManager.LipsChange1, that shows
 * lips[(int)lipAnim1] and returns to lips[0] after animtime1 seconds.
 */
using UnityEngine;
using System.Collections;

public class MomyAnimationController1 : MonoBehaviour {
	
	public GameObject lipExpression;
	public Sprite[] lips;
	
	// Use this for initialization
	void Start () {
		
		// Registration happens in Start, so calls made earlier through ProjectManager.LipsChanges1
		// are skipped by its null check.
		ProjectManager.LipsChange1=this;
	}
	
	void OnEnable()
	{
	}
	
	
	public IEnumerator ChangeExpression1(LipAnim1 lipAnim1,float animtime1)
	{
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[((int)lipAnim1)];
		yield return new WaitForSeconds(animtime1);
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[0];
	}
	
	public void MommyChangeExpression1(LipAnim1 lipAnim,float animtime)
	{
		StartCoroutine(ChangeExpression1(lipAnim,animtime));
	}
	
	/// <summary>
	/// Indexes lips by LipAnim rather than LipAnim1, and does not revert afterwards.
	/// </summary>
	public void ChangeLipAnim(LipAnim lipAnim)
	{
		lipExpression.GetComponent<SpriteRenderer>().sprite=lips[((int)lipAnim)];
	}
}
