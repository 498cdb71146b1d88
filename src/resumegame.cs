using UnityEngine;

[System.Serializable]
public class resumegame : MonoBehaviour
{
	public resumegame()
	{
	}

	public virtual void Main()
	{
		if (GUI.Button(new Rect(55, 100, 180, 40), "Resume"))
		{
			// Restores normal time after the pause set timeScale to 0.
			Time.timeScale = 1f;
			Component PauseMenu = GetComponent("PauseMenu");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(PauseMenu, "enabled", false);
			Component HideCursor = GetComponent("HideCursor");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(HideCursor, "enabled", true);
		}
	}
}
