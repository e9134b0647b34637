// Stand-in for the Unity engine: Mathf, Random, Time, Debug, Resources, Input, Application and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp01(float value)
		{
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}
	}

	public static class Random
	{
		static readonly System.Random s_Random = new System.Random();

		// max is exclusive
		public static int Range(int min, int max)
		{
			return max > min ? s_Random.Next(min, max) : min;
		}
	}

	// Game time: the player loop advances it 1/30 s a frame.
	public static class Time
	{
		internal const float k_DeltaTime = 1f / 30f;
		internal static double s_Time;
		internal static int s_Frame;

		/// <summary>
		/// This is always 1/30 s here, unlike Unity, where deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime
		{
			get { return k_DeltaTime; }
		}

		public static float time
		{
			get { return (float)s_Time; }
		}
	}

	// The game's log: one line a message on standard output.
	public static class Debug
	{
		public static void Log(object message)
		{
			Write(LogType.Log, "[log] ", message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, "[warning] ", message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, "[error] ", message);
		}

		public static void LogException(Exception exception)
		{
			Console.Out.WriteLine("[exception] " + exception);
			Application.RaiseLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}

		static void Write(LogType type, string prefix, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(prefix + text);
			Application.RaiseLog(text, "", type);
		}
	}

	public static class Resources
	{
		static readonly string[] s_TextExtensions = { ".json", ".csv" };

		// Text files from <app>/Resources; a texture that is not there is a blank placeholder.
		public static T Load<T>(string path) where T : Object
		{
			string name = Path.GetFileName(path);
			if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
				foreach (string extension in s_TextExtensions)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
					if (File.Exists(file))
						return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = name };
				}
			// Any path gives a placeholder, even one with no file behind it. Unity's
			// Resources.Load returns null for a path with no asset.
			if (typeof(T).IsAssignableFrom(typeof(Texture2D)))
				return (T)(Object)new Texture2D(1, 1) { name = name };
			return null;
		}

		// Nothing is cached here; frees what the game no longer holds.
		public static void UnloadUnusedAssets()
		{
			GC.Collect();
		}
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return s_Down.Contains(key);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		public static string loadedLevelName { get; private set; } = "";

		// GAME_DATA_DIR, else <temp>/game-data.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		// There are no scenes: the level is recorded and logged.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null)
				handler(condition, stackTrace, type);
		}
	}

	// Kept in <persistentDataPath>/PlayerPrefs.json, written on every change.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Int { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> String { get; set; } = new Dictionary<string, string>();
		}

		static string s_File;
		static Store s_Store;

		static Store Data
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				// The store is read again whenever persistentDataPath changes. Each new
				// GAME_DATA_DIR therefore starts with its own prefs file, which Unity's prefs,
				// tied to the application rather than an environment variable, do not do.
				if (file != s_File)
				{
					s_File = file;
					s_Store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
				}
				return s_Store;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Data.Int.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Data.String.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Remove(key);
			Data.Int[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Remove(key);
			Data.String[key] = value;
			Save();
		}

		// A key holds one type of value.
		static void Remove(string key)
		{
			Data.Int.Remove(key);
			Data.String.Remove(key);
		}

		public static void Save()
		{
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Data));
		}
	}
}
