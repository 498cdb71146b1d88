/*
 * Works as a clickable menu item. It turns red while the pointer is over it and white when the
 * pointer leaves. On mouse release it quits the application if isQuitButton is set, and otherwise
 * loads the level menu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class br : MonoBehaviour
{
    public bool isQuitButton;

    public br() {}

    public virtual void OnMouseEnter()
    {
        renderer.material.color = Color.red;
    }

    public virtual void OnMouseExit()
    {
        renderer.material.color = Color.white;
    }

    public virtual void OnMouseUp()
    {
        if (isQuitButton)
        {
            Application.Quit();
        }
        else
        {
            Application.LoadLevel("levelmenu");
        }
    }

    public virtual void Main()
    {
    }
}
