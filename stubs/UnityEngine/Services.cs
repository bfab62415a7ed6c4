// Stand-in for the Unity engine's services: Time, Screen, Application, Debug (to the console),
// PlayerPrefs (kept in a file), Resources and TextAsset (files in Resources/ beside the program),
// JsonUtility (public fields, through System.Text.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
	}

	public class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static readonly Logger unityLogger = new Logger();

		public static void Log(object message) { if (unityLogger.logEnabled) Console.WriteLine(message); }
		public static void LogWarning(object message) { if (unityLogger.logEnabled) Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>Player settings saved to a file, so that they survive a restart.</summary>
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.prefs");
		static Store store;

		/// <summary>The file the settings live in; beside the program unless set.</summary>
		public static string path
		{
			get { return _path; }
			set { _path = value; store = null; }
		}

		static Store Data
		{
			get
			{
				if (store == null)
					store = File.Exists(_path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(_path)) : new Store();
				return store;
			}
		}

		static void Save() { File.WriteAllText(_path, JsonSerializer.Serialize(Data)); }

		public static int GetInt(string key, int defaultValue = 0) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Data.floats.TryGetValue(key, out float v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Data.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Data.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Data.strings[key] = value; Save(); }

		public static void DeleteAll()
		{
			store = new Store();
			if (File.Exists(_path)) File.Delete(_path);
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] _bytes;
		internal TextAsset(byte[] bytes) { _bytes = bytes; }
		public byte[] bytes { get { return _bytes; } }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt; beside the program, whatever its extension; null when missing.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (typeof(T) != typeof(TextAsset) || !Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
			if (file == null) return null;
			return (T)(Object)new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(full) };
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
