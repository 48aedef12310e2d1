// Stand-in for the Unity engine and its UI classes: only the members that the menu and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Empty, and unlike Unity, nothing here calls Start or Update on subclasses. The host invokes
	/// them by reflection.
	/// </summary>
	public class MonoBehaviour { }

	public class Sprite { public string name; }

	public class GameObject {
		List<object> components = new List<object>();
		public bool activeSelf = true;
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : new() { T c = new T(); components.Add(c); return c; }
	}

	public class Animator {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	// Keys live as key=value lines in PlayerPrefs.txt in the working folder, read anew on each call.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, string> Load()
		{
			var keys = new Dictionary<string, string>();
			foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
				if (line.Split('=', 2) is [string key, string value])
					keys[key] = value;
			return keys;
		}

		static void Set(string key, string value)
		{
			var keys = Load();
			keys[key] = value;
			// Each set writes the file at once, whereas Unity keeps changes in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(FileName, keys.Select(k => k.Key + "=" + k.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Load().TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return Load().TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class AudioListener { public static float volume = 1; }

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public static class Application { public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); } }
}

namespace UnityEngine.UI {
	public class Text { public string text; }

	public class Image { public Sprite sprite; }

	public class Toggle { public bool isOn; }

	public class InputField { public string text = ""; }
}
