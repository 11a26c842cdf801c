/*
 * While enabled, swaps the sprite on this object's SpriteRenderer, or on its UI Image when there
 * is no renderer, to a random one from the list at a steady interval. With OnOffOnClick set, no
 * swapping starts, and the click handler shows or hides the renderer instead.
 */
using UnityEngine;
using System.Collections;

public class ToggleSprites : MonoBehaviour
{
    [Range(0,5)]
    public float toggleAfterTime=1;
    public Sprite[] spritesToToggle;
    public float minRange=0.2f, maxRange=0.8f;
    public bool onOffRandomly;
    public bool OnOffOnClick;
    void OnEnable()
    {
        if (onOffRandomly)
        {
            // The random interval is picked once per enable, not once per swap.
            toggleAfterTime = Random.Range(minRange, maxRange);
        }
        if (!OnOffOnClick)
        {
            StartCoroutine(ChangeSprite());
        }
    }
    public IEnumerator ChangeSprite()
    {
        while (true)
        {
            if (gameObject.GetComponent<SpriteRenderer>() != null)
            {
                // The int form of Random.Range excludes its upper bound, so every index of the
                // array can be chosen, and the same sprite may repeat.
                gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[Random.Range(0, spritesToToggle.Length)];
                yield return new WaitForSeconds(toggleAfterTime);
            }
            else // Special for Ui Image
            {
                gameObject.GetComponent<UnityEngine.UI.Image>().sprite = spritesToToggle[Random.Range(0, spritesToToggle.Length)];
                yield return new WaitForSeconds(toggleAfterTime);
               
            }
            // This pause comes on top of toggleAfterTime, so each cycle lasts toggleAfterTime plus
            // 0.3 seconds.
            yield return new WaitForSeconds(0.3f);
        }
    }
    public void OnClickSpriteOnOff()
    {
        if (gameObject.GetComponent<SpriteRenderer>() != null)
        {
            if (gameObject.GetComponent<SpriteRenderer>().enabled == false)
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                gameObject.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
}
