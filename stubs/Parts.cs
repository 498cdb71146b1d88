// Stand-in for the rest of the game engine's scripting API (UnityEngine) that the scripts call:
// rendering data, camera, audio, GUI, gizmos, input, time, levels, saved values, the log. Nothing is
// drawn, heard, loaded or stored: StandIn.Host records it for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Light : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The first enabled camera tagged MainCamera.
		public static Camera main => Host.Live().Where(o => o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		// Perspective projection onto the screen, y up from the bottom, z the depth.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.InverseTransformPoint(position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3(Screen.width / 2f + v.x / v.z * focal, Screen.height / 2f + v.y / v.z * focal, v.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() => Host.played.Add(clip);
		public void PlayOneShot(AudioClip clip) => Host.played.Add(clip);
	}

	public class Texture2D : Object { }

	public class GUISkin : Object { }

	public enum FontStyle { Normal, Bold }

	public enum TextClipping { Overflow }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextClipping clipping;
	}

	// Each call is recorded in Host.drawn with its screen rect; a Button is true in the frame in which
	// the host clicks inside it. Outside OnGUI the calls throw, as in the engine.
	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		static Rect Draw(string kind, Rect rect, string text)
		{
			if (!Host.inGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
			if (groups.Count > 0) { rect.x += groups.Peek().x; rect.y += groups.Peek().y; }
			Host.drawn.Add((kind, rect, text));
			return rect;
		}

		public static void Box(Rect position, string text) => Draw("Box", position, text);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text);
		public static void Label(Rect position, Texture2D image) => Draw("Label", position, image?.name);
		public static void DrawTexture(Rect position, Texture2D image) => Draw("DrawTexture", position, image?.name);

		public static bool Button(Rect position, string text)
		{
			Rect r = Draw("Button", position, text);
			return Host.clicked && r.Contains(Host.clickX, Host.clickY);
		}

		public static void BeginGroup(Rect position) => groups.Push(Draw("Group", position, null));
		public static void EndGroup() => groups.Pop();

		internal static void Reset() { color = Color.white; skin = null; groups.Clear(); }
	}

	// Recorded in Host.gizmos: the editor's view is not rebuilt.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) => Host.gizmos.Add(("Cube", color, center, size));
		public static void DrawLine(Vector3 from, Vector3 to) => Host.gizmos.Add(("Line", color, from, to));
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool showCursor = true;
	}

	public enum KeyCode { B, C, V, Escape }

	public static class Input
	{
		public static bool GetKey(string name) => Host.held.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
		public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.clicked;
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float v) ? v : 0;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	// A load is recorded and ends the current scene at the end of the frame; the next scene is not
	// rebuilt. A level loaded by name has no known index (-1), one loaded by index no name.
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		internal static bool loading;

		public static void LoadLevel(string name) { loadedLevelName = name; loadedLevel = -1; loading = true; }
		public static void LoadLevel(int index) { loadedLevelName = null; loadedLevel = index; loading = true; }
		public static void Quit() => Host.quit = true;
		public static void OpenURL(string url) => Host.openedUrl = url;
	}

	// Kept in memory for the host's run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(message?.ToString());
		public static void Log(object message, Object context) => Log(message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}
}
