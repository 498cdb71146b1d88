/*
 * On a Player-tagged trigger entry, saves 28 under the SavedLevel28 key, waits 0.1 seconds, then
 * loads the welldone scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level28unlocker : MonoBehaviour
{
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("SavedLevel28", 28);
			Debug.Log("SavedLevel = 28");
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("welldone");
		}
	}
}
