/*
 * On start, plays the chosen sound through the shared SoundManager, optionally looping, unless the
 * stored IsSoundOn value is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundPlayer : MonoBehaviour
{
    public SoundName soundToPlay = SoundName.mainmenu;
    public bool loop;

    void Start()
    {
        // GetInt returns 0 when the key is unset, so the sound plays by default.
        if (PlayerPrefs.GetInt("IsSoundOn") != 1)
        {
            if (ProjectManager.MFX != null)
            {
                ProjectManager.MFX.Play(soundToPlay, loop);
            }
            if (Application.loadedLevel == 1)
            {
                StartCoroutine(PlayMamaVOs());
            }
           
        }
    }
    IEnumerator PlayMamaVOs()
    {
        yield return new WaitForSeconds(10);
        StartCoroutine(PlayMamaVOs());
    }
}
