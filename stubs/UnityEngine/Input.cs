// Stand-in for the Unity engine: Input and IMGUI. The host's tap sets mouse/Fire1 (or a touch on a mobile
// platform) for one frame and sends OnGUI a MouseDown event at that point; GUI.DrawTexture is recorded for the
// screen listing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum EventType { MouseDown, MouseUp, KeyDown, Repaint, Layout, Used }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public int tapCount;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Vector3 mouse, lastMouse;
		static bool down, held, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static float horizontal;
		static string typed = "";
		public static bool multiTouchEnabled = true;

		/// <summary>Host: the pointer goes down at a screen point (y from the bottom) for the next frame.</summary>
		public static void PointerDown(Vector2 screen) { mouse = screen; down = true; held = true; }
		/// <summary>Host: the held pointer moves to a screen point for the next frame.</summary>
		public static void PointerMove(Vector2 screen) { mouse = screen; }
		/// <summary>Host: the pointer comes up for the next frame.</summary>
		public static void PointerUp() { up = true; held = false; }
		/// <summary>Host: a key is pressed for the next frame.</summary>
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		/// <summary>Host: characters typed on the keyboard for the next frame (one KeyDown event each).</summary>
		public static void TypeText(string text) { typed = text; }
		internal static void EndFrame() { lastMouse = mouse; down = false; up = false; keysDown.Clear(); typed = ""; }

		internal static IEnumerable<Event> GuiEvents()
		{
			var gui = new Vector2(mouse.x, Screen.height - mouse.y);
			if (down) yield return new Event { type = EventType.MouseDown, mousePosition = gui, button = 0 };
			if (up) yield return new Event { type = EventType.MouseUp, mousePosition = gui, button = 0 };
			foreach (KeyCode k in keysDown) yield return new Event { type = EventType.KeyDown, keyCode = k };
			foreach (char c in typed) yield return new Event { type = EventType.KeyDown, character = c };
			yield return new Event { type = EventType.Layout, mousePosition = gui };
			yield return new Event { type = EventType.Repaint, mousePosition = gui };
		}

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetButtonDown(string name) { return name == "Fire1" ? down : false; }
		public static bool GetButton(string name) { return name == "Fire1" ? held : name == "Horizontal" && horizontal != 0; }
		public static float GetAxis(string name) { return name == "Horizontal" ? horizontal : 0; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetKey(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }

		/// <summary>Touches exist only on a mobile platform; a tap begins on its first frame and ends on the next.</summary>
		public static int touchCount { get { return Application.isMobilePlatform && (down || held || up) ? 1 : 0; } }
		public static Touch GetTouch(int i)
		{
			Vector2 delta = down ? Vector2.zero : (Vector2)(mouse - lastMouse);
			return new Touch { position = mouse, deltaPosition = delta, tapCount = 1, phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : delta != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary };
		}
	}

	public class Event
	{
		public EventType type;
		public Vector2 mousePosition;
		public int button;
		public KeyCode keyCode;
		public char character;
		public static Event current = new Event { type = EventType.Repaint };
		public void Use() { type = EventType.Used; }
	}

	public enum TextAnchor { UpperRight, MiddleCenter }

	public class GUIStyleState { }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public GUIStyle() { }
	}
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
	}

	/// <summary>A texture or text drawn in the last repaint, for the host's screen listing.</summary>
	public class GuiDraw
	{
		public string owner; public string kind; public Rect rect; public string content; public int depth;
	}

	public static class GUI
	{
		internal static MonoBehaviour owner;
		static readonly Dictionary<MonoBehaviour, int> depths = new Dictionary<MonoBehaviour, int>();
		public static readonly List<GuiDraw> Drawn = new List<GuiDraw>();
		static int depthValue;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static Color contentColor = Color.white;
		public static bool enabled = true;
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static int depth
		{
			get { return depthValue; }
			set { depthValue = value; if (owner != null) depths[owner] = value; }
		}
		internal static int DepthOf(MonoBehaviour mb) { return depths.TryGetValue(mb, out int d) ? d : 0; }
		internal static void BeginFrame() { Drawn.Clear(); }

		static bool Repaint { get { return Event.current != null && Event.current.type == EventType.Repaint; } }
		static void Record(string kind, Rect r, string content)
		{
			if (Repaint && owner != null) Drawn.Add(new GuiDraw { owner = owner.gameObject.name, kind = kind, rect = r, content = content, depth = DepthOf(owner) });
		}
		static bool Clicked(Rect r)
		{
			Event e = Event.current;
			if (e != null && e.type == EventType.MouseDown && r.Contains(e.mousePosition)) { e.Use(); return true; }
			return false;
		}

		public static void DrawTexture(Rect r, Texture t) { if (t != null) Record("texture", r, t.name); }
		public static void Label(Rect r, string text) { Record("label", r, text); }
		// A click in a text field gives it the keyboard; typed characters go to it, up to max.
		static MonoBehaviour keyboard;
		public static string TextField(Rect r, string text, int max)
		{
			Event e = Event.current;
			if (Clicked(r)) keyboard = owner;
			else if (e != null && e.type == EventType.KeyDown && e.character != '\0' && keyboard == owner && owner != null)
			{
				if ((text ?? "").Length < max) text += e.character;
				e.Use();
			}
			Record("textfield", r, text);
			return text;
		}
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22, m33;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
	}
}
