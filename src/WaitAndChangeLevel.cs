/*
 * Loads scene number levelnumber through SceneLoader after loadAfterTime seconds, either
 * automatically at start or when ChangeLevelOnClick is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class WaitAndChangeLevel : MonoBehaviour {

	// Use this for initialization
    public int levelnumber;
    public bool changeOnStart;
    public float loadAfterTime;
	void Start () {
	    if(changeOnStart)
        {
            StartCoroutine(ChangeLevel());
        }
	}

    public IEnumerator ChangeLevel()
    {
        yield return new WaitForSeconds(loadAfterTime);
        SceneLoader.LoadScene(levelnumber);
    }

    void ChangeLevelOnClick()
    {
        StartCoroutine(ChangeLevel());
    }
}
