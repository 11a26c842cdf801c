/*
 * Each frame copies one of two fixed states onto the sprite renderers of the listed children,
 * chosen by whether this object's own sprite renderer is enabled.
 */
using UnityEngine;

public class SpriteIntelligence : MonoBehaviour
{
    public GameObject[] childs;
    public bool ifParentSpriteisTrue;
    public bool ifParentSpriteisFalse;
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (gameObject != null)
        {
            // With ifParentSpriteisTrue true and ifParentSpriteisFalse false, the children follow
            // the parent; other settings invert them or hold them in one state.
            if (gameObject.GetComponent<SpriteRenderer>().enabled)
            {
                foreach (GameObject child in childs)
                {
                    child.GetComponent<SpriteRenderer>().enabled = ifParentSpriteisTrue;
                }
            }
            else
            {
                foreach (GameObject child in childs)
                {
                    child.GetComponent<SpriteRenderer>().enabled = ifParentSpriteisFalse;
                }
            }
        }
    }
}
