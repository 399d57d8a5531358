// Stand-in for the Unity engine's services (UnityEngine): Time, Debug, Application (scene
// loading, OpenURL, network state), PlayerPrefs kept in a file, Screen and GUI labels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		internal static int frameCount { get; set; }
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		static string lastLine;
		static int repeats;

		// Writes a line to standard output; a line that repeats the one before is counted
		// instead, as the console's collapse does.
		public static void Log(object message)
		{
			string line = message?.ToString() ?? "Null";
			if (line == lastLine) { repeats++; return; }
			if (repeats > 0) { Console.WriteLine("(the line above {0} more times)", repeats); }
			repeats = 0;
			Console.WriteLine(line);
			lastLine = line;
		}

		// Writes the count of repeats; the next line is written whatever it is.
		internal static void Flush()
		{
			if (repeats > 0) { Console.WriteLine("(the line above {0} more times)", repeats); }
			repeats = 0;
			lastLine = null;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation
	{
		internal int Index;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		static NetworkReachability? reachability;

		public static int loadedLevel { get; internal set; }

		// The scene is built at the end of the frame. Building it needs no reading, so the
		// operation stands at 0.9 (loaded, waiting to be switched to) until then.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.PendingLoad = new AsyncOperation { Index = index, progress = 0.9f };
			return Engine.PendingLoad;
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

		// The machine's network state, unless set.
		public static NetworkReachability internetReachability
		{
			get => reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}
	}

	public static class PlayerPrefs
	{
		static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) { return values; }
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) { return values; }
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] parts = line.Split('\t', 3);
					if (parts.Length < 3) { continue; }
					values[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}

		// The saved keys and values, sorted by key: for the host's listing.
		public static IEnumerable<KeyValuePair<string, object>> All => Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToArray();
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		// Kept for the host's listing of the frame.
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Labels.Add(text);
	}
}
