/*
 * Each time an object tagged Player enters this trigger, plays the assigned AudioSource,
 * restarting it if it is already playing.
 */
using System;
using UnityEngine;

[Serializable]
public class playYeahha : MonoBehaviour
{
    public AudioSource Sound;

    public playYeahha() {}

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            Sound.Play();
        }
    }

    public virtual void Main()
    {
    }
}
