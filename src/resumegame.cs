/*
 * A Resume button sets time scale back to 1, closes the pause menu and re-enables the
 * cursor-hiding component on this object.
 */
using UnityEngine;

[System.Serializable]
public class resumegame : MonoBehaviour
{
	public resumegame()
	{
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(55, 100, 180, 40), "Resume"))
		{
			Time.timeScale = 1f;
			((Behaviour) GetComponent("PauseMenuScript")).enabled = false;
			((Behaviour) GetComponent("HideCursorScript")).enabled = true;
		}
	}
}
