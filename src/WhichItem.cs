/*
 * Shows the item and plate that match the shape stored under the AsfKey preference: circle, heart
 * and star map to indexes 0, 1 and 2.
 */
using UnityEngine;

public class WhichItem : MonoBehaviour {

    public GameObject[] items;
    public GameObject[] plates;

    // Use this for initialization
    void Start()
    {
        ActivateItem();
    }

    void ActivateItem()
    {
        foreach (GameObject obj in items)
        {
            obj.SetActive(false);
        }

        // Any other or missing value leaves every item hidden; plates are never hidden here, only
        // switched on.
        switch (PlayerPrefs.GetString("AsfKey"))
        {
            case "circle":
                items[0].SetActive(true);
                plates[0].SetActive(true);
                break;
            case "heart":
                items[1].SetActive(true);
                plates[1].SetActive(true);
                break;
            case "star":
                items[2].SetActive(true);
                plates[2].SetActive(true);
                break;
        }
    }

}
