// Stand-in for the Unity engine: Time, Debug, Application, Resources, file-backed PlayerPrefs, Screen, Input
// and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
	[AttributeUsage(AttributeTargets.Field)] public class MultilineAttribute : Attribute { public MultilineAttribute() { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } public RequireComponent(Type a, Type b) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string m) { } }
	public class PropertyAttribute : Attribute { }

	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float timeSinceLevelLoad { get { return time; } }
		public static float unscaledTime { get { return realtimeSinceStartup; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get { return Engine.FrameCount; } }
		public static float fixedTime { get { return time; } }
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object m) { Write(LogType.Log, m); }
		public static void Log(object m, Object context) { Write(LogType.Log, m); }
		public static void LogWarning(object m) { Write(LogType.Warning, m); }
		public static void LogWarning(object m, Object context) { Write(LogType.Warning, m); }
		public static void LogError(object m) { Write(LogType.Error, m); }
		public static void LogError(object m, Object context) { Write(LogType.Error, m); }
		public static void LogException(Exception e) { Write(LogType.Exception, e); }
		public static void LogFormat(string f, params object[] a) { Write(LogType.Log, string.Format(f, a)); }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay(Vector3 a, Vector3 b) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
		public static void Break() { }
		static void Write(LogType type, object m)
		{
			string text = m == null ? "Null" : m.ToString();
			Engine.WriteLog((type == LogType.Log ? "" : type + ": ") + text);
			Application.RaiseLog(text, m is Exception e ? e.StackTrace ?? "" : "", type);
		}
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17, WP8Player = 20 }
	public enum SystemLanguage { English, Vietnamese, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone = true;
		public float progress = 1f;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		internal static void RaiseLog(string c, string s, LogType t) { logMessageReceived?.Invoke(c, s, t); }

		/// <summary>Set by the host: the platform the game believes it runs on.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.WP8Player; } }
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>Set by the host: the page a web player was loaded from.</summary>
		public static string absoluteURL = "";
		public static string srcValue = "";
		public static string persistentDataPath { get { return Path.GetDirectoryName(PlayerPrefs.FilePath) ?? "."; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string version = "1.0";
		public static string bundleIdentifier = "com.game";
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get { return Engine.CurrentScene; } }
		/// <summary>Set by the host: the scene names in build order.</summary>
		public static List<string> levels = new List<string>();
		public static int loadedLevel { get { return levels.IndexOf(Engine.CurrentScene); } }
		public static int levelCount { get { return levels.Count; } }
		public static bool isLoadingLevel { get { return false; } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void LoadLevel(int index) { Engine.RequestScene(levels[index]); }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestScene(name); return new AsyncOperation(); }
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(levels[index]); }
		public static void OpenURL(string url) { Engine.WriteLog("OpenURL " + url); }
		public static void ExternalEval(string script) { Engine.WriteLog("ExternalEval " + script); }
		public static void ExternalCall(string f, params object[] args) { Engine.WriteLog("ExternalCall " + f); }
		public static void Quit() { Engine.WriteLog("Quit"); Engine.QuitRequested = true; }
		public static void CaptureScreenshot(string file) { Engine.WriteLog("CaptureScreenshot " + file); }
	}

	public class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.FindAsset(path); }
		public static Object Load(string path, Type type) { Object o = Engine.FindAsset(path); return type.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Engine.FindAsset(path) as T; }
		public static Object[] LoadAll(string path) { return Engine.AssetPaths().Where(p => p.StartsWith(path + "/")).Select(Engine.FindAsset).ToArray(); }
		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path).OfType<T>().ToArray(); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		public static void UnloadAsset(Object o) { }
	}

	/// <summary>Kept in a file: the path is the PLAYERPREFS_PATH setting, or playerprefs.txt beside the program. Written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"); }
		}
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}
		internal static void Reload() { values = null; }
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
		static void Set(string key, string v) { Values[key] = v; Save(); }
		public static void Save()
		{
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(FilePath, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		public static void SetString(string key, string value) { Set(key, "s" + value); }
		public static void SetInt(string key, int value) { Set(key, "i" + value); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		static string Get(string key, char type) { return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Get(key, 's') ?? def; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { string v = Get(key, 'i'); return v == null ? def : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def) { string v = Get(key, 'f'); return v == null ? def : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 96;
		public static bool fullScreen;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}
	public struct Resolution { public int width, height, refreshRate; }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "host"; } }
		public static string deviceModel { get { return "host"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int systemMemorySize { get { return 4096; } }
	}
	public static class Handheld { public static void Vibrate() { Engine.WriteLog("Vibrate"); } }
	public static class QualitySettings { public static int vSyncCount; public static int antiAliasing; }
}
