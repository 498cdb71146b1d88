// Stand-in for the game engine's physics (UnityEngine): plain sphere colliders, bodies that move by
// their velocity, raycasts against the spheres. No vehicle physics: wheel colliders find no ground.
using System;
using StandIn;

namespace UnityEngine
{
	// A sphere of radius around its transform's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float suspensionDistance, steerAngle, motorTorque, rpm;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return false;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest sphere the ray meets within maxDistance; a sphere holding the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (Collider c in Host.Colliders())
			{
				Vector3 o = origin - c.transform.position;
				float b = Vector3.Dot(o, d), disc = b * b - Vector3.Dot(o, o) + c.radius * c.radius;
				if (o.magnitude <= c.radius || disc < 0) continue;
				float t = -b - (float)Math.Sqrt(disc);
				if (t < 0 || t > maxDistance) continue;
				maxDistance = t;
				hitInfo.point = origin + d * t;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
				hitInfo.transform = c.transform;
			}
			return hitInfo.transform != null;
		}
	}
}
