// Stand-in for the Unity engine: textures, sprites, renderers, an orthographic Camera, audio (calls recorded,
// nothing plays), particles, and an Animator that keeps its parameters and sends its clip's events while the
// clip plays. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 64, height = 64;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		Color[] Pixels { get { return pixels ?? (pixels = new Color[width * height]); } }
		public Color GetPixel(int x, int y) { return Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = c; }
		public Color[] GetPixels(int x, int y, int w, int h)
		{
			var result = new Color[w * h];
			for (int j = 0; j < h; j++) for (int i = 0; i < w; i++) result[j * w + i] = GetPixel(x + i, y + j);
			return result;
		}
		public void SetPixels(Color[] c) { pixels = (Color[])c.Clone(); }
		/// <summary>
		/// Apply does nothing here: there is no GPU copy for it to upload to, as Unity's Apply
		/// does.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;
		public float pixelsPerUnit = 100;
		public Rect textureRect { get { return rect; } }
		/// <summary>
		/// The bounds are centred on zero whatever the pivot, unlike Unity, where the pivot moves
		/// the centre. In Unity, a 100 by 100 pixel sprite at 100 pixels per unit with a
		/// bottom-left pivot has its centre at (0.5, 0.5).
		/// </summary>
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
		}
	}

	public class Shader : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Material(Shader s) { shader = s; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = sprite != null ? sprite.bounds.size : Vector3.zero;
				return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
			}
		}
	}

	public class Font : Object { }
	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Font font;
		public TextAnchor anchor;
		public TextAlignment alignment;
	}
	public enum TextAlignment { Left }

	public enum CameraClearFlags { SolidColor }
	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.SolidColor;
		public float depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		/// <summary>
		/// This uses the whole screen and ignores rect, unlike Unity, where aspect follows the
		/// camera's pixel rect.
		/// </summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			// Enabled cameras in render order (lowest depth first), the first tagged MainCamera.
			get { return Engine.AllSceneObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).OrderBy(c => c.depth).FirstOrDefault(); }
		}

		float HalfWidth { get { return orthographicSize * aspect; } }
		/// <summary>
		/// These conversions always use orthographic math and ignore the camera's rotation, rect
		/// and orthographic flag. In Unity, a perspective camera projects through fieldOfView
		/// instead.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * HalfWidth) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
	}

	public class AudioClip : Object { public float length = 1f; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool mute, loop, playOnAwake = true;
		/// <summary>
		/// After Play this stays true until Stop, however long the clip, unlike Unity, where a clip
		/// that does not loop stops playing at its end.
		/// </summary>
		public bool isPlaying { get; private set; }
		/// <summary>Every sound asked for, in order: what a player would hear.</summary>
		public static readonly List<string> Played = new List<string>();
		public void Play() { isPlaying = clip != null; Record(clip); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { Record(c); }
		void Record(AudioClip c) { if (c != null && !mute && enabled) Played.Add(c.name); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public bool loop = true;
		public float duration = 1, startLifetime = 1, startSpeed = 1, startSize = 1;
		public Color startColor = Color.white;
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public float floatParameter;
		public int intParameter;
		public Object objectReferenceParameter;
	}
	public class AnimationClip : Object
	{
		public float length = 1f;
		public float frameRate = 60;
		public bool isLooping;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	/// <summary>A state of the stand-in's controller: its clip plays while the condition holds (a bool or int
	/// parameter).</summary>
	public class AnimatorState
	{
		public string name;
		public AnimationClip clip;
		public string parameter;
		public int value = 1;
	}
	public class RuntimeAnimatorController : Object
	{
		public List<AnimatorState> states = new List<AnimatorState>();
	}
	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public AnimatorUpdateMode updateMode;
		[NonSerialized] readonly Dictionary<string, float> values = new Dictionary<string, float>();
		[NonSerialized] AnimatorState current;
		[NonSerialized] float clipTime;

		public void SetBool(string n, bool v) { values[n] = v ? 1 : 0; }
		public bool GetBool(string n) { return values.TryGetValue(n, out float v) && v != 0; }
		public void SetInteger(string n, int v) { values[n] = v; }
		public int GetInteger(string n) { return values.TryGetValue(n, out float v) ? (int)v : 0; }

		/// <summary>An object switched off plays its first state from the start when it comes back.</summary>
		internal void Rebind() { current = null; }
		void Enter(AnimatorState s)
		{
			current = s;
			clipTime = 0;
			Fire(-1, 0);
		}
		internal void Tick(float dt)
		{
			if (!enabled || runtimeAnimatorController == null) return;
			// A state whose condition holds takes over; the first state plays when none does.
			AnimatorState want = runtimeAnimatorController.states.FirstOrDefault(s => s.parameter != null && values.TryGetValue(s.parameter, out float v) && (int)v == s.value);
			if (want == null && (current == null || current.parameter != null)) want = runtimeAnimatorController.states.FirstOrDefault(s => s.parameter == null);
			if (want != null && want != current) Enter(want);
			if (current?.clip == null) return;
			float before = clipTime;
			clipTime += dt * speed;
			AnimationClip clip = current.clip;
			Fire(before, Math.Min(clipTime, clip.length));
			if (clipTime >= clip.length && clip.isLooping && clip.length > 0)
			{
				clipTime -= clip.length;
				Fire(-1, clipTime);
			}
		}
		void Fire(float after, float upTo)
		{
			AnimatorState playing = current;
			foreach (AnimationEvent e in playing.clip?.events ?? new AnimationEvent[0])
			{
				if (!(e.time > after && e.time <= upTo) || current != playing || !this) continue;
				object arg = e.stringParameter ?? (object)(e.objectReferenceParameter != null ? e.objectReferenceParameter : e.intParameter != 0 ? e.intParameter : e.floatParameter != 0 ? (object)e.floatParameter : null);
				// A function that no component defines is dropped silently, unlike Unity, which
				// logs an error that the AnimationEvent has no receiver.
				gameObject.SendMessage(e.functionName, arg, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
