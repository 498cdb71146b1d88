/*
 * Forty-five seconds after the scene starts, returns to the MainMenu scene by invoking nextScene
 * through its name string.
 */
using System;
using UnityEngine;

[Serializable]
public class creditscript : MonoBehaviour
{
    public creditscript() {}

    public virtual void Start()
    {
        Invoke("nextScene", 45f);
    }

    public virtual void nextScene()
    {
        Application.LoadLevel("MainMenu");
    }

    public virtual void Main()
    {
    }
}
