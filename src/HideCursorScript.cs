/*
 * Every frame, sets normal time speed and hides the mouse cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class HideCursorScript : MonoBehaviour
{
	public virtual void Update()
	{
		Time.timeScale = 1f;
		Screen.showCursor = false;
	}
}
