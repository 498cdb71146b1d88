/*
 * Spins the object about its own Y axis at speed degrees per second, scaled by frame time; at the
 * default 60, a full turn takes six seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Spinninglight : MonoBehaviour
{
    public float speed;

    public Spinninglight()
    {
        speed = 60f;
    }

    public virtual void Update()
    {
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }

    public virtual void Main()
    {
    }
}
