using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// The scene is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds what a level's scene holds, and moves things as the physics would.
static class Scene
{
	public static GameObject Body(string name, Vector3 at = default, string tag = "Untagged", bool trigger = false)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = at;
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	public static GameObject[] Dots(int count) =>
		Enumerable.Range(0, count).Select(i => Body("PacDot", new Vector3(2 * i, 0, 10), "PacDot", true)).ToArray();

	public static GUIText Text() => new GameObject("Text").AddComponent<GUIText>();

	public static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.01f);
		Assert.Equal(expected.y, actual.y, 0.01f);
		Assert.Equal(expected.z, actual.z, 0.01f);
	}

	public static void Touch(GameObject mover, GameObject target)
	{
		mover.transform.position = target.transform.position;
		Host.Frame();
	}
}
