using UnityEngine;

public class BackOrNot : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        // Any detected click clears backScreen and loads build index 2. Time scale is only
        // restored while volume is true.
        if(Utility.isClicked_2D (GetComponent<Collider2D> ()))
        {
            CCAppController.backScreen = false;	
            if (CCAppController.volume)
            {
                Time.timeScale = 1;
            }
            Application.LoadLevel(2);
        }
    }
}
