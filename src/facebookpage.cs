/*
 * When the object is clicked and released, opens a fixed web address in the system browser.
 */
using System;
using UnityEngine;

[Serializable]
public class facebookpage : MonoBehaviour
{
    public facebookpage() {}

    public virtual void OnMouseUp()
    {
        Application.OpenURL("www.racing-fans.example/groups/000000000000000/");
    }

    public virtual void Main()
    {
    }
}
