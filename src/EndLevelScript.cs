using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EndLevelScript : MonoBehaviour
{
	/// <summary>
	/// PlayerHealthGUI.Die broadcasts this to the LevelLost object; the level starts again 2s later.
	/// </summary>
	public virtual IEnumerator PlayerLost()
	{
		Debug.Log("YOU LOSE");
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
