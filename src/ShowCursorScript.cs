/*
 * Every frame, forces time to run at normal speed and keeps the mouse cursor visible.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowCursorScript : MonoBehaviour
{
    public ShowCursorScript() {}

    public virtual void Update()
    {
        Time.timeScale = 1;
        Screen.showCursor = true;
    }

    public virtual void Main()
    {
    }
}
