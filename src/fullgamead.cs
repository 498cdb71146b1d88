/*
 * Ten seconds after the scene starts, loads the level menu scene by invoking nextScene through its
 * name string.
 */
using System;
using UnityEngine;

[Serializable]
public class fullgamead : MonoBehaviour
{
    public fullgamead() {}

    public virtual void Start()
    {
        Invoke("nextScene", 10f);
    }

    public virtual void nextScene()
    {
        Application.LoadLevel("levelmenu");
    }

    public virtual void Main()
    {
    }
}
