// Stand-in for Unity's engine (UnityEngine): time, screen, input, application, saved data,
// resources and the immediate-mode GUI. The host (Host.cs) sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public enum KeyCode { None, Escape, H, R, LeftControl, Mouse0, Mouse1, UpArrow, DownArrow, LeftArrow, RightArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>
		/// Reads only the arrow keys and jumps straight to -1, 0 or 1, whereas Unity's axes ramp
		/// with sensitivity and gravity.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			if (axisName == "Vertical")
				return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
			// An unknown axis gives 0 here, where Unity throws an ArgumentException.
			return 0;
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor = 7, Android = 11,
		WSAPlayerX86 = 18, WSAPlayerX64 = 19,
		MetroPlayerX86 = 18, MetroPlayerX64 = 19
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name)
		{
			if (Host.scenes.ContainsKey(name))
				Host.levelToLoad = name;
			else
				Console.Error.WriteLine($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit() => Host.Say("quit");
		public static void OpenURL(string url) => Host.Say("url " + url);
	}

	/// <summary>
	/// Saved settings; Save writes them to the plain text file that the host names, if any.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string file;

		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => values[key] = value;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => $"{(p.Value is int ? "int" : "string")}\t{p.Key}\t{p.Value}"));
		}

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
					values[f[1]] = f[0] == "int" ? int.Parse(f[2]) : (object)f[2];
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A texture when a file of that name lies in the Resources folder beside the build.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			bool found = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
			// The requested type is ignored: any matching file gives a Texture that carries only
			// the path as its name.
			return found ? new Texture { name = path } : null;
		}
	}

	public static class Debug
	{
		// Editor scene-view drawing: nothing to show here.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class Event
	{
		public static Event current { get; } = new Event();
		public Vector2 mousePosition = new Vector2(-1, -1);
	}

	/// <summary>
	/// Immediate-mode GUI: each call is noted for the host; a Button takes this frame's click when
	/// its rect holds it, so no later Button sees that click.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static void DrawTexture(Rect position, Texture image) => Host.Draw("texture", image ? image.name : "", position);
		public static void Label(Rect position, string text, GUIStyle style) => Host.Draw("label", text ?? "", position);
		/// <summary>
		/// Reports the style's name to the host, not the button's text; Label likewise ignores its
		/// style.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) => Host.Button(style.name, position);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Host.Button(image ? image.name : style.name, position);
	}
}
