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
			// Restores normal time after the pause set timeScale to 0.
			Time.timeScale = 1f;
			Component PauseMenu = GetComponent("PauseMenuScript");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(PauseMenu, "enabled", false);
			Component HideCursor = GetComponent("HideCursorScript");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(HideCursor, "enabled", true);
		}
	}
}
