// What the editor gives a scene: objects with components and inspector values, uGUI pieces wired to
// methods, and one blank placeholder for each sprite, texture, clip and sound.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
	static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
	static readonly Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();

	/// <summary>A plain object under parent (none: a root).</summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}
	/// <summary>A uGUI object (RectTransform) under parent at an anchored position.</summary>
	public static GameObject UI(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		go.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}
	public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}
	public static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = UI(name, parent, 0, 0, active).AddComponent<Text>();
		t.text = text;
		return t;
	}
	public static Image Picture(string name, GameObject parent, bool active = true)
	{
		Image i = UI(name, parent, 0, 0, active).AddComponent<Image>();
		i.sprite = Blank(name);
		return i;
	}
	/// <summary>A button whose click calls method on target, as the inspector wires it.</summary>
	public static Button Button(string name, GameObject parent, UnityEngine.Object target, string method, object arg = null, bool active = true)
	{
		GameObject go = UI(name, parent, 0, 0, active);
		Image i = go.AddComponent<Image>();
		i.sprite = Blank(name);
		Button b = go.AddComponent<Button>();
		b.targetGraphic = i;
		if (target != null)
		{
			if (arg == null) b.onClick.AddPersistentListener(target, method);
			else b.onClick.AddPersistentListener(target, method, arg);
		}
		return b;
	}

	public static Sprite Blank(string name)
	{
		if (!sprites.TryGetValue(name, out Sprite s))
			sprites[name] = s = Sprite.Create(Texture(name), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);
		return s;
	}
	public static Texture2D Texture(string name, int width = 64, int height = 64) { return new Texture2D(width, height) { name = name }; }
	public static AudioClip Sound(string name)
	{
		if (!sounds.TryGetValue(name, out AudioClip c)) sounds[name] = c = new AudioClip { name = name, length = 1f };
		return c;
	}
	public static AnimationClip Clip(string name, float length, params AnimationEvent[] events)
	{
		return new AnimationClip { name = name, length = length, events = events };
	}
	public static AnimationEvent Event(float time, string function, string arg = null)
	{
		return new AnimationEvent { time = time, functionName = function, stringParameter = arg };
	}
	public static AudioSource Source(GameObject go, string clip = null)
	{
		AudioSource s = go.AddComponent<AudioSource>();
		if (clip != null) s.clip = Sound(clip);
		return s;
	}

	/// <summary>The camera's SoundControl with its music, one-shot and attack-effect sources.</summary>
	public static SoundControl Sounds(GameObject camera, string music)
	{
		return Add<SoundControl>(camera, s =>
		{
			s.music = Source(Obj("Music", camera), music);
			s.music.loop = true;
			s._OneShot = Source(Obj("OneShot", camera));
			s._AttackEffect = Source(Obj("AttackEffect", camera));
			s.unknow = Sound("button");
			s.sw = new[] { Sound("sword1"), Sound("sword2") };
			s.scream = new[] { Sound("scream1"), Sound("scream2") };
		});
	}

	/// <summary>A data file shipped beside the program (data/).</summary>
	public static TextAsset Data(string file)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file))) { name = Path.GetFileNameWithoutExtension(file) };
	}
}
