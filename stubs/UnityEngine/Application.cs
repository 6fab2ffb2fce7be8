// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs in a file, Resources placeholders, Debug, Screen, Input, Random.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string s_dataPath;
		// Data folder: environment variable GAME_DATA_PATH, else a folder under the temp dir.
		static string DataPath
		{
			get
			{
				if (s_dataPath == null)
				{
					s_dataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					if (string.IsNullOrEmpty(s_dataPath)) s_dataPath = Path.Combine(Path.GetTempPath(), "puzzlegame-data");
					Directory.CreateDirectory(s_dataPath);
				}
				return s_dataPath;
			}
		}
		public static string persistentDataPath => DataPath;
		public static string temporaryCachePath { get { string p = Path.Combine(DataPath, "cache"); Directory.CreateDirectory(p); return p; } }
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// A fixed value, unlike Unity, which reports the device's current connection, so code here
		/// never sees the network as unreachable.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void Quit() { Debug.Log("Application.Quit"); EngineLoop.Quitting = true; }
		/// <summary>
		/// Only logs, unlike Unity, which loads the named scene; LoadLevelAsync below hands back an
		/// operation that already counts as done.
		/// </summary>
		public static void LoadLevel(string name) => Debug.Log("LoadLevel " + name);
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone => true;
		public float progress => 1f;
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> s_prefs;
		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (s_prefs == null)
				{
					s_prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				}
				return s_prefs;
			}
		}
		static void Set<T>(string key, T v) => Prefs[key] = JsonSerializer.SerializeToElement(v);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		public static void DeleteKey(string key) => Prefs.Remove(key);
		public static void DeleteAll() => Prefs.Clear();
		public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		// No art ships with the project: every asset is a blank placeholder of the asked type.
		public static Object Load(string path) => Load(path, typeof(GameObject));
		/// <summary>
		/// Never gives null, unlike Unity, which returns null for a path with no asset, so code
		/// that checks for a missing asset always finds one.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string key = type.FullName + ":" + path;
			if (s_assets.TryGetValue(key, out Object o) && o) return o;
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				var go = new GameObject(Path.GetFileName(path));
				EngineLoop.Unregister(go);
				go.m_isAsset = true;
				o = go;
			}
			else o = (Object)Activator.CreateInstance(type, true);
			o.name = Path.GetFileName(path);
			return s_assets[key] = o;
		}
		// Whatever kind of asset is looked for at the path, a blank one is there.
		public static Object[] LoadAll(string path) => new[] { Load(path, typeof(GameObject)), Load(path, typeof(Texture2D)), Load(path, typeof(AudioClip)) };
		public static void UnloadAsset(Object asset) { }
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		// The context object only marks the sender in Unity's console; the text is the same.
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message, Object context) => LogError(message);
		internal static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
		/// <summary>
		/// These draw nothing and Break does not pause, unlike Unity's editor.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void Break() { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed and settable here, unlike Unity, where these are read-only and come from the real
		/// screen.
		/// </summary>
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
		public static bool fullScreen { get; set; } = true;
	}

	public enum TouchPhase { Began, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// Touches the host or a test puts in for the coming frames.
		public static readonly List<Touch> touches = new List<Touch>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		// No keyboard here: no key is ever down.
		public static bool GetKeyDown(KeyCode key) => false;
	}

	public enum KeyCode { Escape = 27 }

	public static class Random
	{
		static readonly System.Random s_rng = new System.Random();
		public static int Range(int min, int max) => max <= min ? min : s_rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)s_rng.NextDouble() * (max - min);
	}
}
