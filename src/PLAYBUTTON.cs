/*
 * Releasing the mouse over this object loads the levelmenu scene.
 */
using System;
using UnityEngine;

[Serializable]
public class PLAYBUTTON : MonoBehaviour
{
	public virtual void OnMouseUp()
	{
		Application.LoadLevel("levelmenu");
	}
}
