/*
 * Steers a car along a chain of waypoints that begins at WayPoint.start. Each physics step aims
 * the front wheels at the current waypoint's target and gives the driven wheels constant torque.
 */
using System;
using UnityEngine;

[Serializable]
public class AICar_Script : MonoBehaviour
{
	public WheelCollider[] drivenWheels;
	public WheelCollider[] frontWheels;
	public float torque;
	public float maxSteerAngle;
	public WayPoint activeWayPoint;

	public AICar_Script()
	{
		torque = 150f;
		maxSteerAngle = 30f;
	}

	public virtual void Start()
	{
		activeWayPoint = WayPoint.start;
	}

	/// <summary>
	/// Steers toward the current waypoint; once the waypoint answers with the next one's position,
	/// that one becomes current.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Vector3 target = activeWayPoint.CalculateTargetPosition(transform.position);
		if (activeWayPoint.next != null && target == activeWayPoint.next.transform.position)
		{
			activeWayPoint = activeWayPoint.next;
		}
		Vector3 local = transform.InverseTransformPoint(target);
		// This is the bearing of the target in the car's own frame: a target at local (1, 0, 1)
		// gives 45°, which is then clamped to maxSteerAngle, 30 by default.
		float steer = Mathf.Clamp(Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg, -maxSteerAngle, maxSteerAngle);
		for (int i = 0; i < frontWheels.Length; i++)
		{
			frontWheels[i].steerAngle = steer;
		}
		for (int i = 0; i < drivenWheels.Length; i++)
		{
			drivenWheels[i].motorTorque = torque;
		}
	}
}
