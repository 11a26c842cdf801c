/*
 * Holds the game's audio sources keyed by SoundName and plays or stops them on request. Awake
 * publishes the instance as ProjectManager.MFX and keeps it across scene loads, so other scripts
 * reach it through that static field. Each call looks up the first list entry whose id matches the
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class 
    
    
        SoundManager : MonoBehaviour
{
    /// <summary>
    /// Filled in the inspector; each entry pairs an id with the AudioSource that plays it.
    /// </summary>
    [SerializeField]
    private List<SoundClass> Sounds;
    private void Awake()
    {
        ProjectManager.MFX = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Play(SoundName n, float delayTime, bool isLoop)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        s1.soundClip.PlayDelayed(delayTime);
        // Looping is only switched on here, never off, so a source already set to loop keeps
        // looping on later plays through this overload.
        if (isLoop)
        {
            s1.soundClip.loop = true;
        }
    }

    public void Play(SoundName n)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        s1.soundClip.Play();
    }

    public void Play(SoundName n, float delayTime)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        s1.soundClip.PlayDelayed(delayTime);
    }

    public void Play(SoundName n, bool isLoop)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        // Unlike the other overloads, this one skips an entry that has no source assigned.
        if (s1.soundClip != null)
        {
            s1.soundClip.Play();
        }
        if (isLoop && s1.soundClip != null)
        {
            s1.soundClip.loop = true;
        }
    }

    public void Play(SoundName[] soundNames, bool isLoop, float delayTime)
    {

        foreach (SoundName sn in soundNames)
        {

            SoundClass s1 = Sounds.Find(s => s.id == sn);
            s1.soundClip.PlayDelayed(delayTime);
            if (isLoop)
            {
                s1.soundClip.loop = true;
            }

        }
    }

    public void Play(SoundName[] soundNames, float delayTime)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s1 = Sounds.Find(s => s.id == sn);
            s1.soundClip.PlayDelayed(delayTime);
        }
    }
    public void Play(SoundName[] soundNames, bool isLoop = false)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s1 = Sounds.Find(s => s.id == sn);
            s1.soundClip.Play();
            // This overload assigns loop either way, so it also clears looping left by an earlier
            // call.
            s1.soundClip.loop = isLoop;
        }
    }

    public void Play(SoundName[] soundNames)
    {

        foreach (SoundName sn in soundNames)
        {
            SoundClass s1 = Sounds.Find(s => s.id == sn);
            s1.soundClip.Play();
        }
    }


    public void PlayInUpdate(SoundName n)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        // Starting only when the clip is idle lets a caller run this every frame without
        // restarting the clip.
        if (!s1.soundClip.isPlaying)
        {
            s1.soundClip.Play();
        }


    }
    public void Stop(SoundName n)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        s1.soundClip.Stop();
    }
    public void Stop(SoundName[] n)
    {
        foreach (SoundName soundname in n)
        {
            Sounds.Find(s => s.id == soundname).soundClip.Stop();
        }
    }

    public void StopExcept(SoundName n)
    {
        List<SoundClass> l = Sounds.FindAll(s => s.id != n);
        foreach (SoundClass item in l)
        {
            if (item.id == n)
                continue;
            item.soundClip.Stop();
        }
    }
    public void StopExcept(SoundName[] soundNames)
    {
        List<SoundClass> l = new List<SoundClass>();

        foreach (SoundName sn in soundNames)
        {
            SoundClass s1 = Sounds.Find(s => s.id == sn);
            l.Add(s1);


        }
        // Every source not in the keep list is stopped.
        foreach (SoundClass item in Sounds)
        {
            if (!l.Contains(item))
                item.soundClip.Stop();
        }
    }
    public void StopAll()
    {
        foreach (SoundClass item in Sounds)
        {
            item.soundClip.Stop();
        }
    }
    /// <summary>
    /// Returns the AudioSource itself so callers can read or change it directly.
    /// </summary>
    public AudioSource GetSound(SoundName n)
    {
        SoundClass s1 = Sounds.Find(s => s.id == n);
        return s1.soundClip;
    }
}
