// The host: what the engine and its editor do for the game. It sets the screen, registers the scenes and the
// Resources assets, loads "mainMenu" and runs a player's typed commands (tap, drag, key, switchapp, type, wait,
// screen, show, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class GameHost
{
	public const float Frame = 1f / 60f;

	/// <summary>A new run of the program: forgets every object, reads PlayerPrefs anew and loads "mainMenu".</summary>
	public static void Boot(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Engine.Reset();
		tapped = null;
		Application.platform = platform;
		ResetStatics();
		// The card tables are read with the current culture's parsers.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 1280;
		Screen.height = 720;
		UnityEngine.Random.seed = 1;
		Application.levels = new List<string> { "mainMenu", "1" };
		Engine.RegisterScene("mainMenu", MainMenuScene.Build);
		Engine.RegisterScene("1", BattleScene.Build);
		Assets.Register();
		Engine.LoadSceneNow("mainMenu");
		Wait(0.1f);
	}

	static List<(FieldInfo field, object value)> initialStatics;

	/// <summary>Static state starts as in a new process: the game's classes and the plug-in stand-ins get
	/// the values they had before any game code ran (empty collections anew).</summary>
	static void ResetStatics()
	{
		if (initialStatics == null)
		{
			var types = typeof(PlayerData).Assembly.GetTypes().Concat(typeof(PlayerPrefsX).Assembly.GetTypes().Where(t => t.Namespace == null))
				.SelectMany(t => t.BaseType != null && t.BaseType.IsConstructedGenericType && t.BaseType.Namespace == null ? new[] { t, t.BaseType } : new[] { t })
				.Where(t => !t.ContainsGenericParameters).Distinct();
			initialStatics = new List<(FieldInfo, object)>();
			foreach (Type t in types)
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) initialStatics.Add((f, f.GetValue(null)));
			}
		}
		foreach ((FieldInfo f, object v) in initialStatics)
			f.SetValue(null, v is ICollection ? Activator.CreateInstance(v.GetType()) : v);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds && !Engine.QuitRequested; t += Frame) Engine.Step(Frame);
	}

	// What the last tap touched while the rest of the player's pause after it is still to come: a tap on the
	// same thing comes within half a second of the first (a double tap), any other command after the pause.
	static string tapped;

	/// <summary>Runs one command line and returns what the player is told.</summary>
	public static string Run(string line)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0) return "";
		string arg = parts.Length > 1 ? line.Trim().Substring(parts[0].Length).Trim() : "";
		if (tapped != null && !(parts[0] == "tap" && arg == tapped)) Wait(0.3f);
		tapped = null;
		switch (parts[0])
		{
			case "tap":
				float[] point = Numbers(arg);
				if (point.Length == 2 && !point.Any(float.IsNaN))
				{ TapAt(new Vector2(point[0], point[1])); }
				else if (Tap(arg) is string refused) return refused;
				tapped = arg;
				Wait(0.3f);
				return "tapped " + arg;
			case "drag":
				point = Numbers(arg);
				if (point.Length != 4 || point.Any(float.IsNaN)) return "drag takes X1 Y1 X2 Y2";
				Drag(new Vector2(point[0], point[1]), new Vector2(point[2], point[3]));
				return "dragged " + arg;
			case "key":
				if (!Enum.TryParse(arg, true, out KeyCode key) || !Enum.IsDefined(key)) return "no key named " + arg;
				Input.PressKey(key);
				Wait(0.1f);
				return "pressed " + arg;
			case "switchapp":
				// The player switches to another app and back.
				Engine.SendToAll("OnApplicationPause", true);
				Engine.SendToAll("OnApplicationPause", false);
				Wait(0.1f);
				return "switched away and back";
			case "type":
				return Type(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "");
			case "wait":
				Wait(float.Parse(arg, CultureInfo.InvariantCulture));
				return "waited " + arg;
			case "screen": return ScreenListing();
			case "show": return Show(arg);
			case "quit": Engine.QuitRequested = true; return "bye";
			default: return "unknown command: " + parts[0];
		}
	}

	/// <summary>The words of arg read as numbers (NaN where one is not).</summary>
	static float[] Numbers(string arg)
	{
		return arg.Split(' ').Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
	}

	/// <summary>The first active object of that name; "Slot1/Create" names a child by its parents.</summary>
	public static GameObject FindActive(string name)
	{
		string[] path = name.Split('/');
		return Engine.AllSceneObjects().FirstOrDefault(g => g.activeInHierarchy && Matches(g.transform, path));
	}
	static bool Matches(Transform t, string[] path)
	{
		for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != path[i]) return false;
		return true;
	}

	/// <summary>Taps a named object the way a player would; null when it was tapped, else why not.</summary>
	static string Tap(string name)
	{
		GameObject go = FindActive(name);
		if (go == null) return "nothing named " + name + " can be tapped";
		Button button = go.GetComponent<Button>();
		if (button != null) return button.Click() ? null : name + " can't be used now";
		HUBControl hub = go.GetComponent<HUBControl>();
		if (hub != null)
		{
			// An IMGUI control: a MouseDown in the middle of its rect (GUI y counts down from the top).
			Vector2 c = hub.r.center;
			TapAt(new Vector2(c.x, Screen.height - c.y));
			return null;
		}
		Camera cam = Camera.main;
		if (cam == null) return name + " is not on the screen";
		TapAt(cam.WorldToScreenPoint(go.transform.position));
		return null;
	}

	static void TapAt(Vector2 screen)
	{
		Input.PointerDown(screen);
		Engine.Step(Frame);
		Input.PointerUp();
		Engine.Step(Frame);
	}

	/// <summary>Presses at from, moves the held pointer to to over ten frames, and lets go.</summary>
	static void Drag(Vector2 from, Vector2 to)
	{
		Input.PointerDown(from);
		Engine.Step(Frame);
		for (int i = 1; i <= 10; i++)
		{
			Input.PointerMove(Vector2.Lerp(from, to, i / 10f));
			Engine.Step(Frame);
		}
		Input.PointerUp();
		Engine.Step(Frame);
		Wait(0.1f);
	}

	static string Type(string name, string text)
	{
		GameObject go = FindActive(name);
		if (go == null) return "nothing named " + name + " to type into";
		InputField field = go.GetComponent<InputField>();
		if (field != null) field.text = text;
		else if (go.GetComponent<Text>() != null) go.GetComponent<Text>().text = text;
		else if (GUI.Drawn.FirstOrDefault(d => d.owner == go.name && d.kind == "textfield") is GuiDraw box)
		{ TapAt(new Vector2(box.rect.center.x, Screen.height - box.rect.center.y)); Input.TypeText(text); }
		else return name + " takes no text";
		Wait(0.1f);
		return "typed " + text;
	}

	/// <summary>What a player would see: active texts, buttons, images, drawn textures and sprites.</summary>
	public static string ScreenListing()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.AllSceneObjects().Where(g => g.activeInHierarchy))
		{
			string name = (go.transform.parent != null ? go.transform.parent.name + "/" : "") + go.name;
			Text text = go.GetComponent<Text>();
			if (text != null && text.enabled && text.text != "") sb.AppendLine("text " + name + ": " + text.text.Replace("\n", " "));
			Button b = go.GetComponent<Button>();
			if (b != null && b.enabled) sb.AppendLine("button " + name + (b.interactable ? "" : " (disabled)"));
			Image i = go.GetComponent<Image>();
			if (i != null && i.enabled && b == null && i.sprite != null) sb.AppendLine("image " + name + ": " + i.sprite.name);
			GUIText g = go.GetComponent<GUIText>();
			if (g != null && g.enabled && g.text != "") sb.AppendLine("guitext " + name + ": " + g.text);
			SpriteRenderer s = go.GetComponent<SpriteRenderer>();
			if (s != null && s.enabled && s.sprite != null) sb.AppendLine("sprite " + name + " at " + s.transform.position);
		}
		foreach (GuiDraw d in GUI.Drawn.OrderBy(d => -d.depth))
			sb.AppendLine(d.kind + " " + d.owner + (string.IsNullOrEmpty(d.content) ? "" : ": " + d.content) + " " + d.rect);
		return sb.ToString().TrimEnd();
	}

	/// <summary>The public state of one object's components.</summary>
	public static string Show(string name)
	{
		GameObject go = FindActive(name) ?? Engine.AllSceneObjects().FirstOrDefault(g => Matches(g.transform, name.Split('/')));
		if (go == null) return "nothing named " + name;
		var sb = new StringBuilder();
		sb.AppendLine(go.name + (go.activeInHierarchy ? "" : " (inactive)") + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			sb.AppendLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object v = f.GetValue(c);
				if (v is UnityEngine.Object o) v = o ? o.name : "none";
				else if (v is ICollection col && !(v is string)) v = "[" + col.Count + "]";
				sb.AppendLine("    " + f.Name + " = " + v);
			}
			if (c is AudioSource a) sb.AppendLine("    isPlaying = " + a.isPlaying);
		}
		return sb.ToString().TrimEnd();
	}
}
