// Stand-in of the Unity engine (not Unity itself): time, screen, input, application, prefs in
// memory, the console and the other static services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float unscaledTime { get; private set; }

		internal static void Advance(float seconds)
		{
			unscaledDeltaTime = seconds;
			unscaledTime += seconds;
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1; deltaTime = time = unscaledDeltaTime = unscaledTime = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes, not read from a display as Unity does.
		/// </summary>
		public static int width = 1080, height = 1920;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { None, Escape, Space, Return, Backspace, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static bool mouseDown;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return mouseDown ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			// Every touch is reported as Ended at the mouse position, whereas Unity reports each
			// touch's real phase and position.
			return new Touch { phase = TouchPhase.Ended, position = mousePosition };
		}
		internal static void Clear() { mouseDown = false; keys.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get; internal set; }
		public static bool quitRequested { get; private set; }
		public static readonly List<string> openedURLs = new List<string>();

		public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index, "#" + index); }
		public static void Quit()
		{
			quitRequested = true;
			Engine.Print("[quit] Application.Quit");
		}
		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Engine.Print("[url] " + url);
		}
		internal static void Reset()
		{
			loadedLevel = -1;
			loadedLevelName = null;
			isLoadingLevel = quitRequested = false;
			openedURLs.Clear();
		}
	}

	/// <summary>Prefs kept in memory for the run of the program.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Does nothing, whereas Unity's Save writes the prefs to disk.
		/// </summary>
		public static void Save() { }
		public static IEnumerable<KeyValuePair<string, object>> All() { return values.OrderBy(p => p.Key, StringComparer.Ordinal); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print("[log] " + (message is IFormattable ? ((IFormattable)message).ToString(null, CultureInfo.InvariantCulture) : message));
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 4096;
	}

	public static class QualitySettings
	{
		public static int level = 5;
		public static void SetQualityLevel(int index) { level = index; }
	}

	public static class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public static class AudioListener
	{
		/// <summary>The host's spectrum (Engine.spectrum) when it set one, else silence.</summary>
		public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
		{
			var data = new float[numSamples];
			// The channel and window arguments are ignored, unlike in Unity, which picks the
			// channel and applies the window.
			if (Engine.spectrum != null) Array.Copy(Engine.spectrum, data, Math.Min(numSamples, Engine.spectrum.Length));
			return data;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
	}

	public static class GUI
	{
		/// <summary>The labels drawn by the last OnGUI pass, with the object that drew each.</summary>
		public static readonly List<Tuple<GameObject, Rect, string, GUIStyle>> labels = new List<Tuple<GameObject, Rect, string, GUIStyle>>();
		public static void Label(Rect position, string text) { Label(position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(Tuple.Create(Engine.current == null ? null : Engine.current.gameObject, position, text, style));
		}
	}
}
