/*
 * Holding Escape freezes game time and swaps the cursor-hiding component for the pause menu on
 * this object.
 */
using UnityEngine;

[System.Serializable]
public class UpdateScript : MonoBehaviour
{
	public UpdateScript()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKey("escape"))
		{
			Time.timeScale = 0f;
			((Behaviour) GetComponent("PauseMenuScript")).enabled = true;
			((Behaviour) GetComponent("HideCursorScript")).enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
