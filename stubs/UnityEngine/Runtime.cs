// Stand-in for the Unity engine: Time, Debug, Application, Resources, file-backed PlayerPrefs, Screen and the
// inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
	}

	public enum LogType { Error, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object m) { Write(LogType.Log, m); }
		public static void LogWarning(object m) { Write(LogType.Warning, m); }
		public static void LogError(object m) { Write(LogType.Error, m); }
		public static void LogException(Exception e) { Write(LogType.Exception, e); }
		static void Write(LogType type, object m)
		{
			string text = m == null ? "Null" : m.ToString();
			Engine.WriteLog((type == LogType.Log ? "" : type + ": ") + text);
			Application.RaiseLog(text, m is Exception e ? e.StackTrace ?? "" : "", type);
		}
	}

	public enum RuntimePlatform { WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, IPhonePlayer, Android, LinuxPlayer, WP8Player }
	public enum SystemLanguage { English }
	public enum NetworkReachability { ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Already done with full progress when created, unlike Unity, where an operation finishes
		/// on a later frame.
		/// </summary>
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
		public static bool isWebPlayer { get { return platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer; } }
		/// <summary>Set by the host: the page a web player was loaded from.</summary>
		public static string absoluteURL = "";
		public static string srcValue = "";
		public static string version = "1.0";
		public static string bundleIdentifier = "com.game";
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get { return Engine.CurrentScene; } }
		/// <summary>Set by the host: the scene names in build order.</summary>
		public static List<string> levels = new List<string>();
		public static int loadedLevel { get { return levels.IndexOf(Engine.CurrentScene); } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		/// <summary>
		/// Opens nothing here: the URL is only written to the engine log, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Engine.WriteLog("OpenURL " + url); }
		public static void ExternalEval(string script) { Engine.WriteLog("ExternalEval " + script); }
		/// <summary>
		/// Ends nothing here: the call is logged and a flag is set for the host, unlike Unity,
		/// which closes the player.
		/// </summary>
		public static void Quit() { Engine.WriteLog("Quit"); Engine.QuitRequested = true; }
	}

	public class TextAsset : Object
	{
		public string text = "";
		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Engine.FindAsset(path); }
		/// <summary>
		/// Unloads nothing here and hands back an operation that is already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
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
		static string Get(string key, char type) { return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == type ? v.Substring(1) : null; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Get(key, 's') ?? def; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { string v = Get(key, 'i'); return v == null ? def : int.Parse(v); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes and dpi unless the host sets them, unlike Unity, which reports the real
		/// display.
		/// </summary>
		public static int width = 1280, height = 720;
		public static float dpi = 96;
		public static int sleepTimeout;
	}
	public static class SleepTimeout { public const int NeverSleep = -1; }
}
