/*
 * Loads the welldone scene when an AI-tagged collider enters this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAttackArea : MonoBehaviour
{
	public GameObject EnemyZone;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "AI")
		{
			Application.LoadLevel("welldone");
		}
	}
}
