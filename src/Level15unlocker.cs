/*
 * On a Player-tagged trigger entry, saves 15 under the SavedLevel15 key, waits 0.1 seconds, then
 * loads the welldone scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level15unlocker : MonoBehaviour
{
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("SavedLevel15", 15);
			Debug.Log("SavedLevel = 15");
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("welldone");
		}
	}
}
