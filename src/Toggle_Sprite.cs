/*
 * Blinks an object between two sprites for as long as it is enabled. Each cycle waits
 * onOffAfterTime, shows the second sprite, waits again, restores the first and plays an attached
 * AudioSource if there is one. It works on a SpriteRenderer when present, and on a UI Image
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Toggle_Sprite : MonoBehaviour
{
  /// <summary>
  /// Needs at least two entries: index 1 is the alternate sprite and index 0 the resting one.
  /// </summary>
  public Sprite [] spritesToToggle;
  public bool onOffRandomly;

  [Range(0,5f)]
  public float onOffAfterTime = 1f;
  public float minRange = 1f, maxRange = 3f;

  void OnEnable()
  {
    // The random delay is picked once per enable; with the defaults of 1 to 3, a pick of 1.5 gives
    // a 3 second full cycle.
    if(onOffRandomly)
            onOffAfterTime = Random.Range(minRange, maxRange);

    StartCoroutine(Toggle());
  }

  public IEnumerator Toggle()
  {

    // The loop never exits by itself; it ends when Unity stops the coroutine, for example when the
    // object is disabled.
    while(true)
    {
      yield return new WaitForSeconds(onOffAfterTime);

      if(gameObject.GetComponent<SpriteRenderer>()==null)
      {
        gameObject.GetComponent<Image>().sprite = spritesToToggle[1];
        yield return new WaitForSeconds(onOffAfterTime);
        gameObject.GetComponent<Image>().sprite = spritesToToggle[0];

        if(gameObject.GetComponent<AudioSource>()!=null)
          gameObject.GetComponent<AudioSource>().Play();
      }
      else
      {
        gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[1];
        yield return new WaitForSeconds(onOffAfterTime);
        gameObject.GetComponent<SpriteRenderer>().sprite = spritesToToggle[0];

        if(gameObject.GetComponent<AudioSource>()!=null)
          gameObject.GetComponent<AudioSource>().Play();
      }
    }
  }
}
