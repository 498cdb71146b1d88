/*
 * A clickable object that turns red under the mouse and white when the mouse leaves; releasing the
 * click quits the application or loads the "mainmenu" scene.
 */
using UnityEngine;

[System.Serializable]
public class returntomain : MonoBehaviour
{
	public bool isQuitButton;

	public returntomain()
	{
	}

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
			Application.LoadLevel("mainmenu");
		}
	}

	public virtual void Main()
	{
	}
}
