/*
 * A clickable menu item that turns red on hover and white on exit. Releasing the mouse quits the
 * application or loads DukesArea1, depending on isQuitButton.
 */
using System;
using UnityEngine;

[Serializable]
public class Dukeslevel1 : MonoBehaviour
{
	public bool isQuitButton;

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
			Application.LoadLevel("DukesArea1");
		}
	}
}
