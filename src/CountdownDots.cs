/*
 * Removes this object when a Player-tagged collider enters its trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class CountdownDots : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			Destroy(gameObject);
		}
	}
}
