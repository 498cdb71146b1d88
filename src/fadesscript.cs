/*
 * Makes the material fully opaque at start. It then lowers the alpha by 0.1 per second while timer
 * counts down from 10, so after ten seconds the alpha ends near zero.
 */
using System;
using UnityEngine;

[Serializable]
public class fadesscript : MonoBehaviour
{
    public float timer;

    public fadesscript()
    {
        timer = 10;
    }

    public virtual void Start()
    {
        var color = renderer.material.color;
        color.a = 1;
        renderer.material.color = color;
    }

    public virtual void Update()
    {
        timer -= Time.deltaTime;
        if (timer >= 0)
        {
            var color = renderer.material.color;
            color.a -= 0.1f * Time.deltaTime;
            renderer.material.color = color;
        }
        // Once timer is clamped at 0, each later frame first pushes it below 0, so the fade check
        // fails and the fading stays stopped.
        if (timer <= 0)
            timer = 0;
    }

    public virtual void Main()
    {
    }
}
