using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example host's scenes as a new program would, with empty PlayerPrefs and the
// game's static fields at their defaults, and plays them with the taps, keys and waits of a player.
public abstract class Play {
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		foreach (Type type in typeof (MainLevel).Assembly.GetTypes ())
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		Console.SetOut (output);
		Scenes.Register ();
	}

	// What the program has written since the last call.
	protected string Output () {
		string written = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return written;
	}

	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static T Get<T> (string name) => Find (name).GetComponent<T> ();
	protected static string Text (string name) => Get<TextMesh> (name).text;
	protected static void Wait (float seconds) => Engine.Run (seconds);

	protected static void Click (string name) {
		Assert.True (Find (name) != null, name + " is not active");
		Engine.Tap (Find (name));
	}

	protected static void ToMap () {
		Engine.Start ("Menu");
		Click ("Play");
		Wait (1.5f);
	}

	// On the map, the level's button then the info panel; the countdown is over.
	protected static void ToLevel (string button = "ButtonLevel2") {
		ToMap ();
		Click (button);
		Click ("root_infoLevel");
		Wait (4.5f);
	}

	protected static void AssertAt (float x, float y, string name) {
		Vector3 p = Find (name).transform.position;
		Assert.True (Math.Abs (p.x - x) < 0.01f && Math.Abs (p.y - y) < 0.01f, name + " is at " + p);
	}
}
