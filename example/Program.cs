/*
 * Reads one command a line from standard input until end of input, quit or the engine's quit flag,
 * and turns each into engine calls. click and drag find their object by name, key and wait parse
 * their argument, and show prints the live object tree.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;

// The host's part: registers the scenes, starts scene 0 (or the scene named on the command line)
// and turns the commands read from standard input into frames, taps, drags and keys.
public static class Program {
	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.Start (args.Length > 0 ? args [0] : "Menu");
		for (string line; !Engine.quit && (line = System.Console.ReadLine ()) != null;) {
			string[] words = line.Trim ().Split (' ');
			// Names may hold spaces: every word after the command is joined back, so "click Main
			// Camera" finds "Main Camera".
			string rest = string.Join (" ", words.Skip (1));
			switch (words [0]) {
			case "click":
				Act (rest, Engine.Tap);
				break;
			case "drag":
				// The last two words are the screen point and the words between are the name:
				// "drag Ball 360 640" drags Ball to pixel (360, 640). The invariant culture reads
				// a dot as the decimal sign on any machine.
				if (words.Length > 3 && float.TryParse (words [^2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse (words [^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
					Act (string.Join (" ", words [1..^2]), target => Engine.Drag (target, x, y));
				else
					Debug.Log ("usage: drag NAME X Y");
				break;
			case "key":
				if (System.Enum.TryParse (rest, out KeyCode key))
					Engine.Key (key);
				else
					Debug.Log ("unknown key: " + rest);
				break;
			case "wait":
				if (float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					Engine.Run (seconds);
				else
					Debug.Log ("usage: wait SECONDS");
				break;
			case "show":
				Debug.Log ("scene " + Application.loadedLevelName);
				foreach (Transform root in Object.FindObjectsOfType<Transform> ().Where (t => t.parent == null))
					Show (root, "");
				break;
			case "quit":
				return;
			case "":
				break;
			default:
				Debug.Log ("unknown command: " + line);
				break;
			}
		}
	}

	static void Act (string name, System.Action<GameObject> action) {
		GameObject target = GameObject.Find (name);
		if (target == null)
			Debug.Log ("no active object " + name);
		else
			action (target);
	}

	static void Show (Transform t, string indent) {
		// An inactive object hides its whole subtree, since its children are never reached.
		if (!t.gameObject.activeInHierarchy)
			return;
		string line = indent + t.name + " " + t.position;
		TextMesh text = t.GetComponent<TextMesh> ();
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer> ();
		Animator animator = t.GetComponent<Animator> ();
		AudioSource audio = t.GetComponent<AudioSource> ();
		if (text != null && text.text != "")
			line += " text \"" + text.text.Replace ("\n", "\\n") + "\"";
		if (sprite != null)
			line += " colour " + sprite.color;
		if (animator != null && animator.state != null)
			line += " animator " + animator.state;
		if (audio != null && audio.clip != null)
			line += " clip " + audio.clip.name;
		Debug.Log (line);
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}
}
