/*
 * Stand-in for the Unity engine (not Unity): the player loop that a host drives. The host registers
 * scenes (code that builds their objects) and prefabs, starts a scene, then runs frames and turns
 * taps, drags and keys into input. A frame: Start for new scripts, FixedUpdate, simple 2D physics
 * with triggers, Update, coroutines, animation events, visibility, then a scene load if one is due.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float FrameTime = 1f / 60f;
		public static bool quit;
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static readonly List<string> buildOrder = new List<string> ();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static readonly List<(Animator animator, string method, double due)> events = new List<(Animator, string, double)> ();
		static readonly List<(MonoBehaviour owner, IEnumerator body, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		internal static string sceneToLoad;

		// A scene in the build gets the next build index; others load by name only.
		public static void AddScene (string name, Action build, bool inBuild = true) {
			scenes [name] = build;
			if (inBuild)
				buildOrder.Add (name);
		}

		// A prefab for Resources.Load, kept out of the scene.
		public static void AddPrefab (GameObject prefab) {
			Forget (prefab);
			prefabs [prefab.name] = prefab;
		}

		static void Forget (GameObject g) {
			GameObject.all.Remove (g);
			foreach (Transform child in g.transform)
				Forget (child.gameObject);
		}

		public static void Start (string scene) {
			Application.LoadLevel (scene);
			LoadScene ();
		}

		// Forgets every object, scene, prefab and pending call, as a new start of the program.
		public static void Reset () {
			foreach (GameObject g in GameObject.all.ToList ())
				Object.Destroy (g);
			scenes.Clear ();
			buildOrder.Clear ();
			prefabs.Clear ();
			events.Clear ();
			routines.Clear ();
			sceneToLoad = null;
			quit = false;
			Time.now = 0;
			Time.timeScale = 1;
		}

		public static void Run (float seconds) {
			for (int i = (int) Math.Round (seconds / FrameTime); i > 0 && !quit; i--)
				Step ();
		}

		// Press over the object, then release it a frame later.
		public static void Tap (GameObject target) {
			Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
			Input.buttonHeld = true;
			Step ();
			Input.buttonHeld = false;
			Step (() => Send (target, "OnMouseUp"));
		}

		// Press over the object, move the mouse to the screen point over ten frames, then release it.
		public static void Drag (GameObject target, float x, float y) {
			Vector3 from = Camera.main.WorldToScreenPoint (target.transform.position), to = new Vector3 (x, y, 0);
			from.z = 0;
			Input.buttonHeld = true;
			for (int i = 0; i <= 10; i++) {
				Input.mousePosition = from + (to - from) * (i / 10f);
				Step (() => Send (target, "OnMouseDrag"));
			}
			Input.buttonHeld = false;
			Step (() => Send (target, "OnMouseUp"));
		}

		public static void Key (KeyCode key) {
			Input.keysDown.Add (key);
			Step ();
			Input.keysDown.Clear ();
		}

		public static void Step () { Step (null); }

		// Input messages go out after physics and before Update, as in Unity's loop.
		static void Step (Action input) {
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			for (bool any = true; any;) {
				any = false;
				foreach (MonoBehaviour b in Scripts ().Where (b => !b.started)) {
					any = b.started = true;
					Call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in Scripts ().Where (b => b.started))
				Call (b, "FixedUpdate");
			MovePhysics ();
			input?.Invoke ();
			foreach (MonoBehaviour b in Scripts ().Where (b => b.started))
				Call (b, "Update");
			foreach (var r in routines.ToList ())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (Time.now >= r.due - 1e-6) {
					routines.Remove (r);
					Resume (r.owner, r.body);
				}
			foreach (var e in events.Where (e => Time.now >= e.due - 1e-6).ToList ()) {
				events.Remove (e);
				Send (e.animator.gameObject, e.method);
			}
			Camera eye = Camera.main;
			foreach (Renderer r in Object.FindObjectsOfType<Renderer> ()) {
				bool seen = r.enabled && eye != null && eye.Sees (r.bounds);
				if (r.seen && !seen)
					Send (r.gameObject, "OnBecameInvisible");
				r.seen = seen;
			}
			if (sceneToLoad != null)
				LoadScene ();
		}

		// The enabled scripts of active objects, taken at the call; each is checked again before it runs.
		static IEnumerable<MonoBehaviour> Scripts () =>
			Object.FindObjectsOfType<MonoBehaviour> ().Where (b => b.enabled && b.gameObject.activeInHierarchy);

		static void LoadScene () {
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject g in GameObject.all.Where (g => g.transform.parent == null && !g.keep).ToList ())
				Object.Destroy (g);
			Application.loadedLevelName = name;
			Application.loadedLevel = buildOrder.IndexOf (name);
			scenes [name] ();
		}

		static void MovePhysics () {
			float dt = Time.deltaTime;
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D> ()) {
				body.velocity += body.force / body.mass * dt;
				body.angularVelocity += body.torque / body.mass * dt;
				body.force = Vector2.zero;
				body.torque = 0;
				body.transform.position += (Vector3) (body.velocity * dt);
			}
			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D> ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (!Touching (a) || !Touching (b) || !a.Overlaps (b))
						continue;
					now.Add ((a, b));
					if (!touching.Contains ((a, b))) {
						Send (a.gameObject, "OnTriggerEnter2D", b);
						Send (b.gameObject, "OnTriggerEnter2D", a);
					}
				}
			touching = now;
		}

		static bool Touching (Collider2D c) => c.enabled && c.gameObject.activeInHierarchy;

		internal static void Resume (MonoBehaviour owner, IEnumerator body) {
			try {
				if (body.MoveNext ())
					routines.Add ((owner, body, Time.now + (body.Current is WaitForSeconds w ? w.seconds : 0)));
			} catch (Exception e) {
				Debug.LogError (e);
			}
		}

		// Sends a message to every script of the active object that has a method of that name.
		internal static void Send (GameObject target, string message, params object[] args) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, message, args);
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = Method (b.GetType (), message);
			if (m == null || !b.gameObject.activeInHierarchy || m.GetParameters ().Length != args.Length)
				return;
			try {
				m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
			}
		}

		// A method found by name through the class hierarchy, public or private, the most derived first.
		internal static MethodInfo Method (Type type, string name) {
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != typeof (MonoBehaviour); t = t.BaseType)
					m = t.GetMethod (name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [(type, name)] = m;
			}
			return m;
		}
	}
}
