// Stand-in for the Unity engine: its static services (Time, Application, Debug, Input, Resources,
// PlayerPrefs, SystemInfo, RenderSettings, RectTransformUtility).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static int frameCount { get; private set; }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = 0f; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
	}

	public static class Application
	{
		static string dataPath;
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		/// <summary>Where PlayerPrefs keeps its file; the host and the tests set it.</summary>
		public static string persistentDataPath
		{
			get { return dataPath ?? Path.Combine(AppContext.BaseDirectory, "SaveData"); }
			set { dataPath = value; PlayerPrefs.values = null; }
		}

		/// <summary>Registers the builder of a scene, which Unity would read from the scene file.</summary>
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void LoadLevel(string name) { Engine.pendingLoad = new AsyncOperation { scene = name, progress = 0.9f }; }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.pendingLoad = new AsyncOperation { scene = name }; }
		/// <summary>
		/// This stub only prints the URL, where Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Engine.quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Touches and keys are what the host sets; each holds for the frames that follow the command.</summary>
	public static class Input
	{
		static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();
		static int touchFrame = -10;
		static Vector2 touchPosition;

		public static void SimulateKey(KeyCode key) { keyFrames[key] = Time.frameCount + 1; }
		/// <summary>A touch that begins in the next frame and ends in the one after.</summary>
		public static void SimulateTouch(Vector2 position) { touchPosition = position; touchFrame = Time.frameCount + 1; }
		internal static void Reset() { keyFrames.Clear(); touchFrame = -10; }

		public static bool GetKeyDown(KeyCode key) { return keyFrames.TryGetValue(key, out int f) && f == Time.frameCount; }
		public static Touch[] touches
		{
			get
			{
				int age = Time.frameCount - touchFrame;
				if (age < 0 || age > 1) return new Touch[0];
				return new[] { new Touch { position = touchPosition, phase = age == 0 ? TouchPhase.Began : TouchPhase.Ended } };
			}
		}
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		/// <summary>Registers the builder of a prefab under its Resources path.</summary>
		public static void Register(string path, Func<GameObject> build) { prefabs[path] = build; }

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out GameObject prefab)) return prefab;
			if (!prefabs.TryGetValue(path, out Func<GameObject> build)) return null;
			Engine.prefabDepth++;
			try { prefab = build(); }
			finally { Engine.prefabDepth--; }
			return loaded[path] = prefab;
		}
		/// <summary>
		/// This stub unloads nothing and returns an operation that is already done. Unity frees the
		/// assets that nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }
	}

	/// <summary>Key-value settings kept in a file under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return values;
			}
		}
		/// <summary>
		/// Every set writes the file at once in this stub. Unity keeps changes in memory until Save
		/// is called or the application quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public static class SystemInfo
	{
		/// <summary>This machine's memory in MB.</summary>
		public static int systemMemorySize
		{
			get
			{
				string line = File.Exists("/proc/meminfo") ? File.ReadLines("/proc/meminfo").FirstOrDefault(l => l.StartsWith("MemTotal:")) : null;
				if (line != null) return (int)(long.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) / 1024);
				return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
			}
		}
	}

	public static class RenderSettings
	{
		public static Color ambientSkyColor;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}

	public static class RectTransformUtility
	{
		/// <summary>For the overlay canvas (camera null) a RectTransform's position is in screen pixels.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			// This stub ignores the camera and the rect's rotation and scale, and it always
			// returns true. Unity maps the point onto the rect's plane and returns false when it
			// cannot reach that plane.
			Vector3 p = rect.position;
			localPoint = new Vector2(screenPoint.x - p.x, screenPoint.y - p.y);
			return true;
		}
	}
}
