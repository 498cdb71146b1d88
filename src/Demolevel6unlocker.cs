/*
 * On a Player-tagged trigger entry, saves 6 under the SavedLevel6 key, waits 0.1 seconds, then
 * loads the welldone scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Demolevel6unlocker : MonoBehaviour
{
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefs.SetInt("SavedLevel6", 6);
			Debug.Log("SavedLevel = 6");
			yield return new WaitForSeconds(0.1f);
			Application.LoadLevel("welldone");
		}
	}
}
