// Stand-in for the Unity engine: Input and IMGUI. The host's tap sets mouse/Fire1 (or a touch on a mobile
// platform) for one frame and sends OnGUI a MouseDown event at that point; GUI.DrawTexture is recorded for the
// screen listing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12, Ignore = 11 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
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
		public static void SetHorizontal(float value) { horizontal = value; }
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
		public static bool GetMouseButtonDown(int b) { return b == 0 && down; }
		public static bool GetMouseButton(int b) { return b == 0 && held; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && up; }
		public static bool GetButtonDown(string name) { return name == "Fire1" ? down : false; }
		public static bool GetButton(string name) { return name == "Fire1" ? held : name == "Horizontal" && horizontal != 0; }
		public static bool GetButtonUp(string name) { return name == "Fire1" && up; }
		public static float GetAxis(string name) { return name == "Horizontal" ? horizontal : 0; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetKey(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return false; }
		public static bool anyKeyDown { get { return down || keysDown.Count > 0; } }
		public static bool anyKey { get { return held || keysDown.Count > 0; } }

		/// <summary>Touches exist only on a mobile platform; a tap begins on its first frame and ends on the next.</summary>
		public static int touchCount { get { return Application.isMobilePlatform && (down || held || up) ? 1 : 0; } }
		public static Touch GetTouch(int i)
		{
			Vector2 delta = down ? Vector2.zero : (Vector2)(mouse - lastMouse);
			return new Touch { position = mouse, deltaPosition = delta, tapCount = 1, phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : delta != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary };
		}
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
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
		public bool isMouse { get { return type == EventType.MouseDown || type == EventType.MouseUp; } }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextClipping { Overflow, Clip }

	public class GUIContent
	{
		public string text = ""; public Texture image;
		public GUIContent() { }
		public GUIContent(string t) { text = t; }
		public GUIContent(Texture i) { image = i; }
	}
	public class GUIStyleState { public Texture2D background; public Color textColor; }
	public class GUIStyle
	{
		public Font font; public int fontSize; public FontStyle fontStyle; public TextAnchor alignment; public bool wordWrap, richText;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { if (other != null) { font = other.font; fontSize = other.fontSize; alignment = other.alignment; } }
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), box = new GUIStyle(), textField = new GUIStyle();
		public Font font;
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
		public static bool changed;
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
		public static void DrawTexture(Rect r, Texture t, ScaleMode m) { DrawTexture(r, t); }
		public static void DrawTexture(Rect r, Texture t, ScaleMode m, bool alpha) { DrawTexture(r, t); }
		public static void DrawTextureWithTexCoords(Rect r, Texture t, Rect coords) { DrawTexture(r, t); }
		public static void Label(Rect r, string text) { Record("label", r, text); }
		public static void Label(Rect r, string text, GUIStyle s) { Record("label", r, text); }
		public static void Label(Rect r, Texture t) { DrawTexture(r, t); }
		public static void Label(Rect r, GUIContent c) { Record("label", r, c.text); }
		public static void Label(Rect r, GUIContent c, GUIStyle s) { Record("label", r, c.text); }
		public static void Box(Rect r, string text) { Record("box", r, text); }
		public static void Box(Rect r, string text, GUIStyle s) { Record("box", r, text); }
		public static void Box(Rect r, Texture t) { DrawTexture(r, t); }
		public static bool Button(Rect r, string text) { Record("button", r, text); return Clicked(r); }
		public static bool Button(Rect r, string text, GUIStyle s) { Record("button", r, text); return Clicked(r); }
		public static bool Button(Rect r, Texture t) { DrawTexture(r, t); return Clicked(r); }
		public static bool Button(Rect r, Texture t, GUIStyle s) { DrawTexture(r, t); return Clicked(r); }
		public static bool Button(Rect r, GUIContent c) { Record("button", r, c.text); return Clicked(r); }
		public static bool Button(Rect r, GUIContent c, GUIStyle s) { Record("button", r, c.text); return Clicked(r); }
		public static string TextField(Rect r, string text) { Record("textfield", r, text); return text; }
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
		public static string TextField(Rect r, string text, GUIStyle s) { Record("textfield", r, text); return text; }
		public static string TextField(Rect r, string text, int max, GUIStyle s) { Record("textfield", r, text); return text; }
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }
	}

	public struct Matrix4x4
	{
		public float m00, m11, m22, m33;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
		public static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s) { return new Matrix4x4 { m00 = s.x, m11 = s.y, m22 = s.z, m33 = 1 }; }
	}
}
