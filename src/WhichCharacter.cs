/*
 * Hides every character object and then shows only the one at ProjectManager.characterIndex, which
 * must be a valid index into setOfCharacters.
 */
using UnityEngine;

public class WhichCharacter : MonoBehaviour {

    public GameObject[] setOfCharacters;

	// Use this for initialization
    void Awake()
    {
        SetCharacter();
    }

    public void SetCharacter()
    {
        foreach (GameObject obj in setOfCharacters)
        {
            obj.SetActive(false);
        }
        setOfCharacters[ProjectManager.characterIndex].SetActive(true);
    }

}
