/*
 * Three seconds after the scene starts, loads the level menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class arrestedscene : MonoBehaviour
{
    public arrestedscene() {}

    public virtual void Start()
    {
        // Invoke looks up the method by this name string, so renaming nextScene would silently
        // stop the scene change.
        Invoke("nextScene", 3f);
    }

    public virtual void nextScene()
    {
        Application.LoadLevel("levelmenu");
    }

    public virtual void Main()
    {
    }
}
