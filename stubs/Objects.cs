/*
 * Stand-in for the Unity engine (not Unity): objects and their hierarchy. Object, GameObject,
 * Component, Behaviour, MonoBehaviour and Transform, with the members the scripts call and the
 * few the host needs to build scenes (the GameObject constructor and AddComponent).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		internal virtual bool gone => false;

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object) a == null || a.gone, bNull = (object) b == null || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => other is Object o && this == o;
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Unity delays Destroy to the end of the frame and also removes a component passed in;
		/// this stub destroys a GameObject and its children at once and ignores any other object.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject target = obj as GameObject;
			if (target == null)
				return;
			target.transform.parent = null;
			foreach (Transform child in target.transform.children.ToList ())
				Destroy (child.gameObject);
			target.destroyed = true;
			GameObject.all.Remove (target);
		}

		public static void DontDestroyOnLoad (Object target) {
			Transform t = target is GameObject g ? g.transform : ((Component) target).transform;
			while (t.parent != null)
				t = t.parent;
			t.gameObject.keep = true;
		}

		/// <summary>
		/// The original is cast to GameObject, so a component throws here, while Unity clones the
		/// component's whole object and returns the clone's component.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject copy = Copy ((GameObject) (Object) original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T) (Object) copy;
		}

		static GameObject Copy (GameObject source, Transform parent) {
			GameObject copy = new GameObject (source.name) { layer = source.layer };
			copy.SetActive (source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip (1))
				copy.components.Add (c.CopyTo (copy));
			foreach (Transform child in source.transform)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object =>
			GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	public sealed class GameObject : Object {
		// Every object of the loaded scenes, in creation order; registered prefabs are not here.
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed, keep;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name) {
			this.name = name;
			transform = (Transform) AddComponent (typeof (Transform));
			all.Add (this);
		}

		internal override bool gone => destroyed;
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Unity calls OnEnable or OnDisable on the object's behaviours when this changes; this
		/// stub only sets the flag.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		/// <summary>
		/// Unity calls Awake and OnEnable on the new component here; this stub only creates and
		/// attaches it.
		/// </summary>
		public Component AddComponent (Type type) {
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component => (T) AddComponent (typeof (T));
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (Transform child in transform)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		// An active object by name, or by a path "parent/child" of names.
		public static GameObject Find (string name) {
			string[] path = name.Split ('/');
			return all.FirstOrDefault (g => g.activeInHierarchy && Matches (g.transform, path, path.Length - 1));
		}

		static bool Matches (Transform t, string[] path, int i) =>
			t != null && t.name == path [i] && (i == 0 || Matches (t.parent, path, i - 1));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool started;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool gone => gameObject.destroyed;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();

		internal Component CopyTo (GameObject owner) {
			Component c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here; in Unity enabled is a property whose change calls OnEnable or
		/// OnDisable.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Runs the named IEnumerator method up to its first yield; the engine resumes it later.
		public void StartCoroutine (string methodName) {
			Engine.Resume (this, (IEnumerator) Engine.Method (GetType (), methodName).Invoke (this, null));
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		Quaternion local = Quaternion.identity;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator () => children.ToList ().GetEnumerator ();

		public Quaternion localRotation { get => local; set => local = value.Normalized (); }

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? local : parent.rotation * local;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value.Normalized ();
		}

		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale (parent.lossyScale, localScale);
		public Vector3 forward => rotation * Vector3.forward;

		// A child by name, also when it is inactive.
		public Transform Find (string name) => children.FirstOrDefault (c => c.name == name);

		public void Rotate (float xAngle, float yAngle, float zAngle) { localRotation = local * Quaternion.Euler (xAngle, yAngle, zAngle); }
		public void Rotate (Vector3 axis, float angle) { localRotation = local * Quaternion.AngleAxis (angle, axis); }
		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }

		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			if (worldPosition - position != Vector3.zero)
				rotation = Quaternion.LookRotation (worldPosition - position, worldUp);
		}
	}
}
