/*
 * Works as a clickable menu item. It turns red under the pointer and white when the pointer
 * leaves. On mouse release it quits the application if isQuitButton is set, and otherwise loads
 * the credits scene.
 */
using System;
using UnityEngine;

[Serializable]
public class creditbutton : MonoBehaviour
{
    public bool isQuitButton;

    public creditbutton() {}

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
            Application.LoadLevel("credits");
        }
    }

    public virtual void Main()
    {
    }
}
