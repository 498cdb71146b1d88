using System;
using UnityEngine;

[Serializable]
public class fullgamead : MonoBehaviour
{
    public fullgamead() {}

    public virtual void Start()
    {
        // The advert shows for 10 seconds before levelmenu loads.
        Invoke("nextScene", (float)10);
    }

    public virtual void nextScene()
    {
        Application.LoadLevel("levelmenu");
    }

    public virtual void Main()
    {
    }
}
