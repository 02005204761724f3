// Stand-in for the Unity engine's static services: Time, Screen, Application, Input, PlayerPrefs,
// Resources, Debug, and the Android-only Handheld and AndroidJavaObject.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float fixedStep = 1f / 30;
		public static float time, deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, where these read the real screen size.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Host.RequestLoad(index);
		/// <summary>
		/// Quit only prints an event here; in a Unity player it closes the application.
		/// </summary>
		public static void Quit() => Host.Emit("quit");
		public static void OpenURL(string url) => Host.Emit("url " + url);
	}

	public enum KeyCode { Escape = 27, LeftControl = 306 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> down = new HashSet<string>(), held = new HashSet<string>(), up = new HashSet<string>();
		static Vector2? touch, tap;
		/// <summary>Where this frame's tap lies, in GUI points (top-left origin), or null.</summary>
		public static Vector2? Tap => tap;

		static string Name(string key) => key.ToLowerInvariant();
		/// <summary>The host presses key K for the next frame.</summary>
		public static void Press(string key) { key = Name(key); down.Add(key); held.Add(key); }
		public static void SetAxis(string name, float value) => axes[name] = value;
		/// <summary>A finger held at GUI point (x, y) until Lift; a tap lasts one frame.</summary>
		public static void Hold(float x, float y) => touch = new Vector2(x, y);
		public static void Lift() => touch = null;
		public static void Tapped(float x, float y) => tap = new Vector2(x, y);

		internal static void Reset()
		{
			axes.Clear(); down.Clear(); held.Clear(); up.Clear();
			touch = tap = null;
		}

		internal static void EndFrame()
		{
			up.Clear();
			up.UnionWith(held);
			down.Clear(); held.Clear(); tap = null;
		}

		public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
		public static bool GetKey(string name) => held.Contains(Name(name));
		public static bool GetKey(KeyCode key) => held.Contains(Name(key.ToString()));
		public static bool GetKeyDown(KeyCode key) => down.Contains(Name(key.ToString()));
		public static bool GetKeyUp(KeyCode key) => up.Contains(Name(key.ToString()));
		public static bool anyKeyDown => down.Count > 0;

		static IEnumerable<Vector2> Fingers => new[] { tap, touch }.Where(p => p.HasValue).Select(p => p.Value);
		public static int touchCount => Fingers.Count();
		// Touch positions have Unity's bottom-left origin.
		public static Touch GetTouch(int index)
		{
			Vector2 p = Fingers.ElementAt(index);
			return new Touch { position = new Vector2(p.x, Screen.height - p.y) };
		}
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string>();
		static string file;
		/// <summary>Reads key=value lines from the host's prefs file; Save writes them back.</summary>
		public static void Open(string path)
		{
			file = path; values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
		}
		public static string Dump() => string.Join("\n", values.Select(kv => kv.Key + "=" + kv.Value));
		public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
		public static void SetInt(string key, int value) => values[key] = value.ToString();
		public static void Save() { if (file != null) File.WriteAllText(file, Dump() + "\n"); }
	}

	public static class Resources
	{
		// The placeholder images ship in Resources/ beside the program.
		public static Object Load(string path, Type type)
		{
			// Any type asked for gives a Texture2D here, and only when a file of that name exists;
			// Unity loads an asset of the given type.
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.Exists(dir) && Directory.EnumerateFiles(dir, path + ".*").Any() ? new Texture2D { name = path } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Emit("log " + message);
		/// <summary>
		/// These draw nothing here; Unity draws the lines in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Host.Emit("handheld SetActivityIndicatorStyle " + style);
		public static void StartActivityIndicator() => Host.Emit("handheld StartActivityIndicator");
	}

	// Stands in for the game's Android ad plugin: it records each call, and once "playintads" was
	// called it reports an interstitial as loaded.
	public class AndroidJavaObject
	{
		readonly string className;
		readonly List<string> calls = new List<string>();
		/// <summary>
		/// The arguments are ignored here, unlike Unity, which builds a Java object of className
		/// with them.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName);
			Host.Emit($"ad android {methodName} {string.Join(" ", args)}".TrimEnd());
		}
		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(methodName);
			object r = methodName == "isInterstitialLoaded" ? calls.Contains("playintads") : default(T);
			return (T)r;
		}
	}
}
