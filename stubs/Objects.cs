// Stand-in for the game engine's object model (UnityEngine): objects, components, behaviours, messages,
// coroutines. Not the engine: the members the scripts call, run frame by frame by StandIn.Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool gone;

		// A destroyed object counts as null, as in the engine.
		static bool Alive(Object o) => (object)o != null && !o.gone;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o) Host.destroyed.Add(o);
		}

		// Clones the object (or the component's object) with its components and children; references
		// inside the clone point at the clone's own parts, and its behaviours get Awake.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>();
			GameObject clone = source.Clone(map, position, rotation * Quaternion.Inverse(source.transform.rotation), source.transform.position);
			clone.name += "(Clone)";
			// Only fields that hold an Object directly are pointed at the clone's parts, so arrays
			// and lists stay shared with the original; the engine copies serialized arrays and
			// also remaps the references inside them.
			foreach (Component k in map.Values.OfType<Component>())
				for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(k) is Object v && map.TryGetValue(v, out object mine)) f.SetValue(k, mine);
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().Where(b => b.gameObject.Live)) b.Wake();
			return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			AddComponent(typeof(Transform));
			if (inScene) Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public GUIText guiText => GetComponent<GUIText>();

		// In the scene, not destroyed, active along with its parents.
		internal bool Live => !gone && inScene && active && (transform.parent == null || transform.parent.gameObject.Live);

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (Live && c is MonoBehaviour b) b.Wake();
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Host.Live().FirstOrDefault(o => o.name == name);
		/// <summary>
		/// Any tag that no live object carries gives null here, and an empty array in the next
		/// method, since this stub keeps no tag list; the engine throws for a tag that is not
		/// defined in its tag list.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.Live().FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(o => o.tag == tag).ToArray();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(methodName, value, options, false);
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Send(methodName, value, options, true);

		internal void Send(string methodName, object value, SendMessageOptions options, bool toChildren)
		{
			if (!Live) return;
			int received = 0;
			foreach (MonoBehaviour b in Receivers(toChildren).ToArray())
				if (b.Call(methodName, value)) received++;
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				Host.Log($"SendMessage {methodName} has no receiver!");
		}

		IEnumerable<MonoBehaviour> Receivers(bool toChildren) => components.OfType<MonoBehaviour>().Concat(
			toChildren ? transform.children.Where(t => t.gameObject.Live).SelectMany(t => t.gameObject.Receivers(true)) : Enumerable.Empty<MonoBehaviour>());

		internal GameObject Clone(Dictionary<object, object> map, Vector3 position, Quaternion turn, Vector3 origin)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.position = position + turn * (transform.position - origin);
			clone.transform.rotation = turn * transform.rotation;
			foreach (Component c in components.Skip(1))
			{
				// The shallow copy also keeps private and unserialized fields, whereas the
				// engine's clone gives unserialized fields their initial values.
				Component copy = c.Copy();
				if (copy is MonoBehaviour b) b.awake = b.started = false;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(map, position, turn, origin).transform.parent = clone.transform;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);

		internal Component Copy() => (Component)MemberwiseClone();
	}

	// Positions are world positions: moving a parent does not carry its children.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public Vector3 TransformPoint(Vector3 point) => position + rotation * point;
		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
		/// <summary>
		/// Only a direct child's name is matched here, while the engine also accepts a path such as
		/// "a/b".
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing this calls neither OnEnable nor OnDisable, unlike the engine, which calls them.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
		public void Invoke(string methodName, float time) => StartCoroutine(After(time, methodName));

		IEnumerator After(float time, string methodName)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		// Awake comes once its object is active, as the engine does it.
		internal void Wake()
		{
			awake = true;
			Call("Awake");
		}

		// Calls the script's method of that name, public or not, with zero or one parameter; a
		// number is converted to the parameter's type and an IEnumerator runs as a coroutine. An
		// exception is logged and the frame goes on, as in the engine.
		internal bool Call(string methodName, object value = null)
		{
			MethodInfo method = null;
			for (Type t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			if (method == null) return false;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = parameters.Length == 0 ? null
				: new[] { value is IConvertible && parameters[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
			try
			{
				if (method.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Host.Log(e.InnerException.ToString());
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		/// <summary>
		/// The menu name is ignored in this stub; the engine's editor lists the script under it in
		/// its Component menu.
		/// </summary>
		public AddComponentMenu(string menuName) { }
	}
}
