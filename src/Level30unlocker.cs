/*
 * On a Player-tagged trigger entry, saves 30 under the SavedLevel30 key, waits 0.1 seconds, then
 * loads the completed1 scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level30unlocker : MonoBehaviour
{
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("SavedLevel30", 30);
			Debug.Log("SavedLevel = 30");
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("completed1");
		}
	}
}
