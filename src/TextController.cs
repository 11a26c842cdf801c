/*
 * Counts a number up on a Text element from start to limit, one step per delay. At the end it
 * either restarts the menu text or finishes the task by swapping packets and stopping a sound.
 * OnEnable starts the count, and because start is a field, the count resumes from its last value
 * when the object is enabled again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextController : MonoBehaviour {

    public int limit;
    public int start;
    public float delayForChangingText;
    public Text Ecgtext;
    public bool mainMenuText;
    public GameObject nextPacket,currentPacket;
    public SoundName name;
    void OnEnable()
    {
        CallToShowText();
    }

    public void CallToShowText()
    {
        StartCoroutine("WaitForText");
    }

    IEnumerator WaitForText()
    {
        // From start 0 and limit 3 it shows 0, 1 and 2; after the third wait start is 3 and the
        // end branch runs. If start already equals or exceeds limit, nothing is shown.
        while (start<limit)
        {
            Ecgtext.GetComponent<Text>().text = start.ToString();
            start += 1;

            yield return new WaitForSeconds(delayForChangingText);
            if (start == limit)
            {
                if (mainMenuText)
                {
                    StopCoroutine(WaitForText());
                    yield return new WaitForSeconds(0.5f);
                    // Setting start to 50 keeps the count going only when limit is above 50;
                    // otherwise the loop ends.
                    start = 50;
                }
                else
                {
                    ProjectManager.playparticles(Particle_name.Task_Complition);

                   


                    if (nextPacket) //Checks if there is next Packet or not
                    {
                        nextPacket.SetActive(true);
                    }

                    if (currentPacket)
                    {
                        ProjectManager.StopSound(name);
                        currentPacket.SetActive(false);
                    }

                    print("Work is done");
                }
            }

        }
    }
    void LastTextOnOff()
    {
    }
}
