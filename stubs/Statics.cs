/*
 * Stand-in for the Unity engine (not Unity): the static services the scripts call. Application,
 * Time, Input, PlayerPrefs (kept in a plain text file), Debug, Random, Mathf, Resources, Physics2D
 * and Gizmos (editor drawing, which does nothing here), with only the members the scripts call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		// The scene is loaded at the end of the current frame.
		public static void LoadLevel (string name) {
			if (Engine.scenes.ContainsKey (name))
				Engine.sceneToLoad = name;
			else
				Debug.LogError ("Scene '" + name + "' couldn't be loaded: it is not registered");
		}

		public static void LoadLevel (int index) {
			if (index >= 0 && index < Engine.buildOrder.Count)
				LoadLevel (Engine.buildOrder [index]);
			else
				Debug.LogError ("Scene with build index " + index + " couldn't be loaded: it is not in the build");
		}

		public static void Quit () { Engine.quit = true; }
		public static void OpenURL (string url) { Debug.Log ("open URL " + url); }
	}

	public static class Time {
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static bool buttonHeld;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static bool GetMouseButton (int button) => button == 0 && buttonHeld;
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	// Saved values in memory, written by Save and, as Unity does on quit, when the program ends, to a
	// text file (one "type<TAB>key<TAB>value" a line) and read back at start: PLAYERPREFS_FILE names
	// it, else playerprefs.txt in the working folder.
	public static class PlayerPrefs {
		static readonly string file = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		static readonly Dictionary<string, object> values = Read ();

		static PlayerPrefs () { AppDomain.CurrentDomain.ProcessExit += (sender, e) => Save (); }

		static Dictionary<string, object> Read () {
			var read = new Dictionary<string, object> ();
			if (File.Exists (file))
				foreach (string[] line in File.ReadAllLines (file).Select (l => l.Split ('\t', 3)).Where (l => l.Length == 3))
					read [line [1]] = line [0] == "int" ? int.Parse (line [2]) : line [0] == "float" ? float.Parse (line [2], CultureInfo.InvariantCulture) : (object) line [2];
			return read;
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (v => (v.Value is int ? "int" : v.Value is float ? "float" : "string")
				+ "\t" + v.Key + "\t" + Convert.ToString (v.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key) => values.TryGetValue (key, out object v) && v is int i ? i : 0;
		public static float GetFloat (string key) => values.TryGetValue (key, out object v) && v is float f ? f : 0;
		public static string GetString (string key) => values.TryGetValue (key, out object v) && v is string s ? s : "";
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();
		public static float Range (float min, float max) => min + (float) random.NextDouble () * (max - min);
		public static int Range (int min, int max) => max > min ? random.Next (min, max) : min;
	}

	public static class Mathf {
		public const float Deg2Rad = (float) Math.PI / 180, Rad2Deg = 180 / (float) Math.PI;
		public static int Clamp (int value, int min, int max) => Math.Max (min, Math.Min (max, value));
		public static float Clamp (float value, float min, float max) => Math.Max (min, Math.Min (max, value));
		public static int FloorToInt (float f) => (int) Math.Floor (f);
	}

	public static class Resources {
		public static Object Load (string path) => Engine.prefabs.TryGetValue (path, out GameObject prefab) ? prefab : null;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public static class Physics2D {
		public static Collider2D[] OverlapCircleAll (Vector2 point, float radius, int layerMask) =>
			Object.FindObjectsOfType<Collider2D> ().Where (c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.Touches (point, radius)).ToArray ();
	}

	public static class Gizmos {
		public static Color color { get; set; }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}
}

namespace UnityEngine.SceneManagement {
	// Rideau.cs and Tutorial1.cs import this namespace; they call nothing in it.
	public static class SceneManager { }
}
