/*
 * Waypoints form a chain through next. The one marked isStart is stored in the shared static start
 * during Awake, and editor gizmos draw each node and its link.
 */
using UnityEngine;

[System.Serializable]
public class WayPoint : MonoBehaviour
{
	[System.NonSerialized]
	public static WayPoint start;

	public WayPoint next;

	public bool isStart;

	public WayPoint()
	{
	}

	public virtual Vector3 CalculateTargetPosition(Vector3 position)
	{
		// Within 6 units of this node, the next node becomes the target, so followers move along
		// the chain.
		return Vector3.Distance(transform.position, position) < 6 ? next.transform.position : transform.position;
	}

	public virtual void Awake()
	{
		if (next == null)
		{
			Debug.Log("This waypoint is not connected,you need to set the next waypoint!", this);
		}
		if (isStart)
		{
			start = this;
		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.color = new Color(1f, 0f, 0f, 0.3f);
		Gizmos.DrawCube(transform.position, new Vector3(5f, 5f, 5f));
		if (next!=null)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, next.transform.position);
		}
	}

	public virtual void Main()
	{
	}
}
