/*
 * Spins the object about its own X axis at speed degrees per second, scaled by frame time; at the
 * default 60, a full turn takes six seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class spinningride1 : MonoBehaviour
{
    public float speed;

    public spinningride1()
    {
        speed = 60f;
    }

    public virtual void Update()
    {
        transform.Rotate(speed * Time.deltaTime, 0, 0);
    }

    public virtual void Main()
    {
    }
}
