/*
 * Thirty seconds after the scene starts, loads the Completed2 scene by invoking nextScene through
 * its name string.
 */
using System;
using UnityEngine;

[Serializable]
public class completedscript : MonoBehaviour
{
    public completedscript() {}

    public virtual void Start()
    {
        Invoke("nextScene", 30f);
    }

    public virtual void nextScene()
    {
        Application.LoadLevel("Completed2");
    }

    public virtual void Main()
    {
    }
}
