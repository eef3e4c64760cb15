// Stand-in for the engine's static services that the scripts call: Time, Application, PlayerPrefs,
// Resources, Input, Screen, the immediate-mode GUI and WaitForSeconds. The host sets what the
// engine's player would: the registered prefabs and sprites, the released keys, the prefs file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float time => (float)Engine.time;
		public static float deltaTime;
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(int index)
		{
			Engine.pendingScene = index;
			Engine.Record("load scene " + index);
		}

		public static void OpenURL(string url) => Engine.Record("open " + url);

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Record("quit");
		}
	}

	// Values live in a plain text file, a line each (type, key, value), so they survive a restart.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values()
		{
			if (loadedFrom != path)
			{
				loadedFrom = path;
				values = File.Exists(path)
					? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
					: new Dictionary<string, string>();
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static int GetInt(string key) => Values().TryGetValue("int " + key, out string value) ? int.Parse(value) : 0;
		public static void SetInt(string key, int value) => Set("int " + key, value.ToString());
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values().TryGetValue("string " + key, out string value) ? value : defaultValue;
		public static void SetString(string key, string value) => Set("string " + key, value);
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string name, Object asset) => assets[name] = asset;

		public static void RegisterPrefab(string name, Func<GameObject> build) => Register(name, new GameObject(name) { prefab = build });

		public static Object Load(string path) => Load(path, typeof(GameObject));

		public static Object Load(string path, Type systemTypeInstance) =>
			assets.TryGetValue(path, out Object asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
	}

	// Keys come from the host; there are no touches or mouse.
	public static class Input
	{
		public static int touchCount => 0;
		public static Vector3 mousePosition => Vector3.zero;
		public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
		public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
		public static bool GetMouseButtonDown(int button) => false;
		public static bool GetMouseButtonUp(int button) => false;
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// One fixed landscape phone size.
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// OnGUI's drawing is recorded, a line a call, for the host's screen.
	public static class GUI
	{
		static int scrollViews;

		static void Draw(string what) => Engine.gui.Add(new string(' ', 2 * scrollViews) + what);

		public static void DrawTexture(Rect position, Texture image) => Draw($"texture {image} at {position}");

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Draw($"scroll view at {position}");
			scrollViews++;
			return scrollPosition;
		}

		public static void Label(Rect position, string text, GUIStyle style) => Draw($"label size {style.fontSize} at {position}: {text}");

		public static void EndScrollView() => scrollViews--;
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}
}
