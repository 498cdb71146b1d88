// The host part of the engine stand-in: it plays the engine's role for the example and the tests. It
// holds the scene, runs frames (Start, fixed steps with body motion and trigger contacts, Update,
// coroutines, LateUpdate, OnGUI, then what was destroyed goes), presses keys, points and clicks, makes
// prefabs, and keeps what was drawn, played, logged, opened and quit. Not the engine: no rendering,
// audio, scene loading or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> logs = new List<string>();
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		public static readonly List<AudioClip> played = new List<AudioClip>();
		public static readonly List<(string kind, Color color, Vector3 a, Vector3 b)> gizmos = new List<(string, Color, Vector3, Vector3)>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool quit;
		public static string openedUrl;

		internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> taps = new HashSet<KeyCode>();
		internal static bool clicked, inGUI;
		internal static float clickX, clickY;
		static bool clicking;
		static float nextX, nextY;
		static GameObject pointed, hovered;
		internal static double time;
		static double fixedTime;
		static int frame;
		// Frame times add up float steps: a wait is due within this much of its time.
		const double Slack = 1e-4;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double at;
		}

		// An empty scene at time 0, loaded as level index `level`.
		public static void Reset(int level = 1)
		{
			objects.Clear(); logs.Clear(); drawn.Clear(); played.Clear(); gizmos.Clear(); axes.Clear();
			destroyed.Clear(); routines.Clear(); touching.Clear(); taps.Clear(); held.Clear(); down.Clear();
			PlayerPrefs.values.Clear();
			GUI.Reset();
			quit = clicked = clicking = inGUI = Application.loading = false;
			openedUrl = null;
			pointed = hovered = null;
			time = fixedTime = 0;
			frame = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Screen.showCursor = true;
			Application.loadedLevel = level;
			Application.loadedLevelName = null;
		}

		// An asset, out of the scene, until Instantiate clones it in.
		public static GameObject Prefab(string name) => new GameObject(name, false);

		// A key goes down in the next frame and is held through it.
		public static void Press(KeyCode key) => taps.Add(key);

		// The object under the pointer from the next frame on, as the engine's picking would find it.
		public static void Hover(GameObject target) => pointed = target;

		// The left button goes down and up in the next frame, at GUI point (x, y), y down from the top.
		public static void Click(float x = -1, float y = -1)
		{
			clicking = true;
			nextX = x;
			nextY = y;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / Time.fixedDeltaTime); n > 0; n--) Frame();
		}

		// One frame of one fixed step's real time.
		public static void Frame()
		{
			frame++;
			down.Clear();
			down.UnionWith(taps.Except(held));
			held.Clear();
			held.UnionWith(taps);
			taps.Clear();
			clicked = clicking;
			clicking = false;
			clickX = nextX;
			clickY = nextY;

			foreach (MonoBehaviour b in Behaviours())
				if (!b.awake && b.gameObject.Live) b.Wake();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && b.gameObject.Live)
				{
					b.started = true;
					b.Call("Main");
					b.Call("Start");
				}

			double step = Time.fixedDeltaTime * Time.timeScale;
			time += step;
			while (fixedTime + Time.fixedDeltaTime <= time + Slack)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Message("FixedUpdate");
				foreach (Rigidbody r in Live().Select(o => o.GetComponent<Rigidbody>()).Where(r => r).ToArray())
					r.transform.position += r.velocity * Time.fixedDeltaTime;
				Contacts();
			}
			Time.deltaTime = (float)step;

			if (hovered != pointed)
			{
				if (hovered) hovered.Send("OnMouseExit", null, SendMessageOptions.DontRequireReceiver, false);
				if (pointed) pointed.Send("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver, false);
				hovered = pointed;
			}
			if (clicked && hovered) hovered.Send("OnMouseUp", null, SendMessageOptions.DontRequireReceiver, false);
			Message("Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gone && r.frame < frame && time + Slack >= r.at) Step(r);
			Message("LateUpdate");
			drawn.Clear();
			inGUI = true;
			Message("OnGUI");
			inGUI = false;

			if (Application.loading)
			{
				Application.loading = false;
				destroyed.UnionWith(objects);
			}
			foreach (Object o in destroyed.ToArray()) Remove(o);
			destroyed.Clear();
			routines.RemoveAll(r => r.owner.gone);
		}

		internal static IEnumerable<GameObject> Live() => objects.Where(o => o.Live);
		internal static IEnumerable<Collider> Colliders() => Live().SelectMany(o => o.components.OfType<Collider>());
		static MonoBehaviour[] Behaviours() => objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Message(string name)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.Live) b.Call(name);
		}

		// Two spheres that begin to overlap, either a trigger: OnTriggerEnter reaches both objects.
		static void Contacts()
		{
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || !(a.isTrigger || b.isTrigger)) continue;
					a.gameObject.Send("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver, false);
					b.gameObject.Send("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver, false);
				}
			touching = now;
		}

		// Runs at once up to the first yield; then a frame later (null) or after scaled seconds.
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Log(e.ToString());
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.at = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		static void Remove(Object o)
		{
			o.gone = true;
			if (o is Component c) c.gameObject.components.Remove(c);
			if (!(o is GameObject g)) return;
			objects.Remove(g);
			g.transform.parent = null;
			foreach (Component k in g.components) k.gone = true;
			foreach (Transform t in g.transform.children.ToArray()) Remove(t.gameObject);
		}

		internal static void Log(string message)
		{
			Console.WriteLine("log: " + message);
			logs.Add(message);
		}
	}
}
