// Stand-in for the Unity engine (UnityEngine): application, time, input, screen, camera, prefs and log, headless.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum SystemLanguage { Chinese, English, Japanese, Korean, ChineseSimplified, ChineseTraditional, Unknown }

	public static class Application {
		public static int loadedLevel;
		public static bool isQuit;

		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("SPEEDCARD_DATA");
				if(string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SpeedCard");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				if(lang.StartsWith("ko")) return SystemLanguage.Korean;
				if(lang.StartsWith("ja")) return SystemLanguage.Japanese;
				if(lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
				if(lang.StartsWith("zh")) return SystemLanguage.ChineseSimplified;
				return SystemLanguage.English;
			}
		}

		/// <summary>
		/// This stub only records the number. Unity loads the scene and destroys the current
		/// scene's objects.
		/// </summary>
		public static void LoadLevel(int n) { loadedLevel = n; }
		/// <summary>
		/// This stub only sets a flag for the host loop. Unity ends the player.
		/// </summary>
		public static void Quit() { isQuit = true; }
	}

	public static class Time {
		public const float STEP = 1f / 30;
		/// <summary>
		/// Fixed at 1/30 s here, unlike Unity, where it is the measured time of the last frame.
		/// </summary>
		public static float deltaTime = STEP;
		public static float realtimeSinceStartup;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 600;
	}

	public static class Input {
		internal static bool bDown, bPrevDown;
		public static Vector3 mousePosition;
		public static bool GetMouseButton(int n) { return bDown; }
		public static bool GetMouseButtonDown(int n) { return bDown && !bPrevDown; }
		public static bool GetMouseButtonUp(int n) { return !bDown && bPrevDown; }
	}

	public class Camera : Behaviour {
		public static Camera main = new Camera();
		public float orthographicSize = 5;
		public float aspect = 1;
	}

	public static class Debug {
		static string strLast;
		public static void Log(object o) {
			string s = "" + o;
			// Repeated identical messages are dropped here, whereas Unity logs every call.
			if(s == strLast) return;		// 같은 줄이 이어지면 한 번만 (콘솔의 Collapse)
			strLast = s;
			Console.WriteLine(s);
		}
		public static void LogError(object o) { Log(o); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> load() {
			if(prefs == null) {
				prefs = new Dictionary<string, string>();
				if(File.Exists(file))
					foreach(string line in File.ReadAllLines(file)) {
						int i = line.IndexOf('=');
						if(i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
					}
			}
			return prefs;
		}

		public static int GetInt(string key) { string v; return load().TryGetValue(key, out v) ? int.Parse(v) : 0; }
		public static void SetInt(string key, int n) { load()[key] = "" + n; }
		public static void SetString(string key, string s) { load()[key] = s; }
		public static void Save() {
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> kv in load()) lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}
		internal static void reset() { prefs = null; }
	}
}
