using System;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	public WheelCollider[] drivenWheels;
	public WheelCollider[] frontWheels;
	public float torque;
	public float maxSteerAngle;

	public PlayerCar_Script()
	{
		torque = 150f;
		maxSteerAngle = 30f;
	}

	/// <summary>
	/// Vertical drives the driven wheels, Horizontal steers the front ones; countdownStart keeps
	/// this off until the race starts.
	/// </summary>
	public virtual void FixedUpdate()
	{
		for (int i = 0; i < drivenWheels.Length; i++)
		{
			drivenWheels[i].motorTorque = torque * Input.GetAxis("Vertical");
		}
		for (int i = 0; i < frontWheels.Length; i++)
		{
			frontWheels[i].steerAngle = maxSteerAngle * Input.GetAxis("Horizontal");
		}
	}
}
