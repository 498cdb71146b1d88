/*
 * Moves a visible wheel model to match its WheelCollider each frame: it rests on the ground below
 * the collider or hangs at full suspension, spins and steers with the collider, and spawns a slip
 * effect when sliding sideways.
 */
using UnityEngine;

[System.Serializable]
public class WheelAlignScript : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;

	public WheelAlignScript()
	{
	}

	public virtual void Update()
	{
		RaycastHit hit;
		Vector3 position = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// The ray reaches suspension travel plus radius, and a hit puts the wheel centre one
		// radius above the contact point.
		if (Physics.Raycast(position, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			transform.position = hit.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
		}
		else
		{
			transform.position = position - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0f);
		// rpm times 6 gives degrees per second (360 / 60), so 100 rpm adds 600 degrees per second.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		WheelHit groundHit;
		CorrespondingCollider.GetGroundHit(out groundHit);
		if (Mathf.Abs(groundHit.sidewaysSlip) > 1.5f && SlipPrefab != null)
		{
			Instantiate(SlipPrefab, groundHit.point, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
