using UnityEngine;

[System.Serializable]
public class UpdateScript : MonoBehaviour
{
	public UpdateScript()
	{
	}

	public virtual void Update()
	{
		// GetKey stays true while Escape is held, so this repeats every frame.
		if (Input.GetKey("escape"))
		{
			Time.timeScale = 0f;
			// Components are found by type name on this object.
			Component PauseMenuScript = GetComponent("PauseMenuScript");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(PauseMenuScript, "enabled", true);
			Component HideCursorScript = GetComponent("HideCursorScript");
			Boo.Lang.Runtime.RuntimeServices.SetProperty(HideCursorScript, "enabled", false);
		}
	}

	public virtual void Main()
	{
	}
}
