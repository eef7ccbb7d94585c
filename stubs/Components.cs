/*
 * Stand-in for the Unity engine (not Unity): the built-in components the scripts use. Nothing is
 * drawn or heard: renderers keep a colour and bounds, an audio source writes a line naming the clip
 * it plays, and an animator keeps the state it last played and sends the events the host gave it.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Renderer : Component {
		public bool enabled = true;
		internal bool seen;
		public Bounds bounds => new Bounds (transform.position, transform.lossyScale);
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Font : Object { }

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Debug.Log ("sound " + (clip == null ? name : clip.name));
		}

		public void Pause () { isPlaying = false; }
	}

	// An animator: each state or trigger may carry one event, as an animation clip would: that many
	// seconds after Play or SetTrigger, the method is sent to the scripts of the object.
	public class Animator : Behaviour {
		readonly Dictionary<string, (string method, float seconds)> events = new Dictionary<string, (string, float)> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public string state { get; private set; }

		public void AddEvent (string stateOrTrigger, string method, float seconds) { events [stateOrTrigger] = (method, seconds); }

		public void Play (string stateName) {
			state = stateName;
			Fire (stateName);
		}

		public void SetTrigger (string trigger) { Fire (trigger); }
		public void SetBool (string parameter, bool value) { bools [parameter] = value; }
		public bool GetBool (string parameter) => bools.TryGetValue (parameter, out bool value) && value;

		// A new state ends the clip before it, and with it that clip's event.
		void Fire (string key) {
			Engine.events.RemoveAll (e => e.animator == this);
			if (enabled && events.TryGetValue (key, out var e))
				Engine.events.Add ((this, e.method, Time.now + e.seconds));
		}
	}

	// The one orthographic camera: 720 x 1280 pixels, 100 pixels a unit.
	public class Camera : Behaviour {
		const float HalfWidth = 3.6f, HalfHeight = 6.4f, PixelsPerUnit = 100;

		public static Camera main => Object.FindObjectsOfType<Camera> ().FirstOrDefault (c => c.enabled);
		public Rect pixelRect => new Rect (0, 0, 2 * HalfWidth * PixelsPerUnit, 2 * HalfHeight * PixelsPerUnit);

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + p.x / PixelsPerUnit - HalfWidth, eye.y + p.y / PixelsPerUnit - HalfHeight, eye.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 eye = transform.position;
			return new Vector3 ((p.x - eye.x + HalfWidth) * PixelsPerUnit, (p.y - eye.y + HalfHeight) * PixelsPerUnit, p.z - eye.z);
		}

		internal bool Sees (Bounds b) {
			Vector3 eye = transform.position;
			return System.Math.Abs (b.center.x - eye.x) < HalfWidth + b.extents.x && System.Math.Abs (b.center.y - eye.y) < HalfHeight + b.extents.y;
		}
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		internal Vector2 force;
		internal float torque;

		public void AddForce (Vector2 f, ForceMode2D mode = ForceMode2D.Force) {
			if (mode == ForceMode2D.Impulse)
				velocity += f / mass;
			else
				force += f;
		}

		public void AddTorque (float t, ForceMode2D mode = ForceMode2D.Force) {
			if (mode == ForceMode2D.Impulse)
				angularVelocity += t / mass;
			else
				torque += t;
		}
	}

	// A box of size x scale, or a circle of radius x scale, around the object's position (x and y).
	public class Collider2D : Behaviour {
		public virtual Bounds bounds => new Bounds (transform.position, transform.lossyScale);

		internal virtual bool Touches (Vector2 point, float radius) {
			Bounds b = bounds;
			Vector2 nearest = new Vector2 (Mathf.Clamp (point.x, b.min.x, b.max.x), Mathf.Clamp (point.y, b.min.y, b.max.y));
			return (nearest - point).magnitude <= radius;
		}

		internal bool Overlaps (Collider2D other) {
			if (other is CircleCollider2D circle)
				return Touches (other.transform.position, circle.worldRadius);
			if (this is CircleCollider2D self)
				return other.Touches (transform.position, self.worldRadius);
			Bounds a = bounds, b = other.bounds;
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float worldRadius => radius * System.Math.Max (transform.lossyScale.x, transform.lossyScale.y);
		public override Bounds bounds => new Bounds (transform.position, Vector3.one * 2 * worldRadius);

		internal override bool Touches (Vector2 point, float r) => (point - (Vector2) transform.position).magnitude <= r + worldRadius;
	}
}
