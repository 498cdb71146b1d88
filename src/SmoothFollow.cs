using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public virtual void Awake()
	{
		target = GameObject.FindWithTag("Player").transform;
	}

	/// <summary>
	/// LateUpdate runs after the target has moved this frame, so the camera follows its final
	/// position.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!(target!=null))
		{
			return;
		}
		float num = target.eulerAngles.y;
		float num2 = target.position.y + height;
		float num3 = base.transform.eulerAngles.y;
		float y = base.transform.position.y;
		// Each frame closes a rotationDamping*deltaTime share of the yaw gap; 3 at 60 fps closes
		// 5%.
		num3 = Mathf.LerpAngle(num3, num, rotationDamping * Time.deltaTime);
		y = Mathf.Lerp(y, num2, heightDamping * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0f, num3, 0f);
		// Only yaw is followed: the camera sits distance units behind along the damped yaw, then
		// takes the damped height.
		base.transform.position = target.position;
		base.transform.position -= quaternion * Vector3.forward * distance;
		float y2 = y;
		Vector3 position = base.transform.position;
		float num4;
		position.y = (num4 = y2);
		Vector3 vector;
		base.transform.position = (vector = position);
		base.transform.LookAt(target);
	}

	public virtual void Main()
	{
	}
}
