// Stand-in for Unity's runtime services that src/ calls: Time, Input, Screen, Application, Debug,
// Random, PlayerPrefs (in memory, for the process), scene loading and WWW. Input and the screen
// size are set by the host (the start program or a test); Debug.Log and print go to standard
// output; OpenURL and Quit print what they would do.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled time since the start: it stands still at timeScale 0.</summary>
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	public static class Input
	{
		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }

		/// <summary>For the host: the mouse button (or a touch) held or not, at a screen point.</summary>
		public static void SetMouse(bool down, Vector3 position)
		{
			held = down;
			mousePosition = position;
		}

		/// <summary>For the host: a key held or released.</summary>
		public static void SetKey(KeyCode key, bool down)
		{
			if (down) keys.Add(key);
			else keys.Remove(key);
		}

		internal static void EndFrame()
		{
			wasHeld = held;
			lastKeys.Clear();
			lastKeys.UnionWith(keys);
		}

		internal static void Reset()
		{
			held = wasHeld = false;
			keys.Clear();
			lastKeys.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Application
	{
		public static string identifier = "com.example.dinosaurhunting";
		public static string productName = "Dinosaur Hunting";
		public static string loadedLevelName { get; internal set; } = "";
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void OpenURL(string url) { Debug.Log("[Browser] opens " + url); }
		public static void Quit() { Debug.Log("[App] the game quits"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>For tests: a repeatable sequence.</summary>
		public static void InitState(int seed) { random = new System.Random(seed); }

		/// <summary>Leaves out the maximum.</summary>
		public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	/// <summary>A file path or file:// URL reads the file; http(s) makes a real GET with a short
	/// time-out and sets error when it fails. It is done by the time the coroutine that yields it
	/// resumes.</summary>
	public class WWW
	{
		public string text;
		public string error;
		readonly string url;
		byte[] bytes;

		/// <summary>The PNG file read: a texture of the width and height its header holds.</summary>
		public Texture2D texture
		{
			get { return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))) { name = Path.GetFileNameWithoutExtension(url) }; }
		}

		public WWW(string url)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) })
					using (var response = client.GetAsync(url).Result)
					{
						text = response.Content.ReadAsStringAsync().Result;
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				else
				{
					bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
					using (var reader = new StreamReader(new MemoryStream(bytes))) text = reader.ReadToEnd();
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}
