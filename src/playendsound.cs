using System;
using UnityEngine;

[Serializable]
public class playendsound : MonoBehaviour
{
    private bool hasPlayed;
    public AudioClip Sound;

    public playendsound() {}

    /// <summary>
    /// Puts Sound on the attached AudioSource, starts playback and sets hasPlayed to true.
    /// </summary>
    public virtual void Main()
    {
        audio.clip = Sound;
        audio.Play();
        hasPlayed = true;
    }
}
