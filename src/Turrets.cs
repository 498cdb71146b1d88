/*
 * Turns toward the "Player" object while it is within distanceToEngage, and fires a projectile
 * from the child named "FirePoint" at most once per fireDelay seconds.
 */
using UnityEngine;

[System.Serializable]
public class Turrets : MonoBehaviour
{
	public float distanceToEngage;
	public float distance;
	public Transform target;
	public Transform ammoPrefab;
	private float fireCycle;

	public float fireDelay;

	public Turrets()
	{
		distanceToEngage = 15f;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
	}

	public virtual void Update()
	{
		distance = Vector3.Distance(target.position, transform.position);
		if (distance < distanceToEngage)
		{
			transform.LookAt(target);
		}
		// fireCycle holds the earliest next firing time and starts at 0, so the first shot comes
		// as soon as the player is in range.
		if (Time.time > fireCycle && distance < distanceToEngage)
		{
			fireCycle = Time.time + fireDelay;
			Fire();
		}
	}

	public virtual void Fire()
	{
		Transform ammo = (Transform) Instantiate(ammoPrefab, transform.Find("FirePoint").position, transform.Find("FirePoint").rotation);
		// A strong forward push plus a small upward one lifts the shot's arc.
		ammo.rigidbody.AddForce(transform.forward * 3500);
		ammo.rigidbody.AddForce(transform.up * 130);
	}

	public virtual void Main()
	{
	}
}
