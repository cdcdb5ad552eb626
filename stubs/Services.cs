// Stand-in for the Unity player's services that the scripts call: input, camera, preferences,
// resources, log, URLs, scene loading and Android's Java bridge (no JVM here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static bool down;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		/// <summary>Host's part: the player holds a key down, or lets it go.</summary>
		public static void Hold(KeyCode key, bool isDown)
		{
			if (isDown) held.Add(key);
			else held.Remove(key);
		}

		/// <summary>Host's part: the player taps this screen point in the next frame.</summary>
		public static void Tap(Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			down = true;
		}
	}

	/// <summary>Screen and world are one to one here.</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Resources
	{
		/// <summary>Finds Resources/&lt;path&gt;.* beside the program, else null.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any() ? new T { name = path } : null;
		}
	}

	/// <summary>No browser here: the last address opened is kept.</summary>
	public static class Application
	{
		public static string openedURL { get; private set; }
		public static void OpenURL(string url) => openedURL = url;
	}

	/// <summary>Writes to Player.log beside the program, as the Unity player does.</summary>
	public static class Debug
	{
		static readonly StreamWriter log = new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true };

		public static void Log(object message) => log.WriteLine(message);
	}

	/// <summary>Stands for a Java object, here a class or one of its static fields, by name.</summary>
	public class AndroidJavaObject
	{
		public readonly string name;

		public AndroidJavaObject(string className)
		{
			name = className;
		}

		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Host's part: the scene table, each entry building its scene's objects.</summary>
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static int pending = -1;

		public static int loadedScene { get; internal set; } = -1;

		/// <summary>Every object not kept by DontDestroyOnLoad goes, then the scene is built; asked
		/// for during a frame, it happens at the frame's end.</summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			if (Engine.inFrame) pending = sceneBuildIndex;
			else Engine.Load(sceneBuildIndex);
		}
	}
}
