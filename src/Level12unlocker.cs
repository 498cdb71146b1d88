/*
 * On a Player-tagged trigger entry, saves 12 under the SavedLevel12 key, waits 0.1 seconds, then
 * loads the welldone scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Level12unlocker : MonoBehaviour
{
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("SavedLevel12", 12);
			Debug.Log("SavedLevel = 12");
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("welldone");
		}
	}
}
