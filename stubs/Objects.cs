// Stand-in for Unity's objects and components: only the members the game's scripts call, with the
// behaviour Unity documents for them. Nothing renders, sounds or collides: the host raises trigger
// and collision messages through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object {
		internal virtual bool destroyed { get; set; }

		/// <summary>
		/// As in Unity, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.destroyed, bNull = ReferenceEquals (b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o && this == o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>
		/// Removes a game object, with its children, at the end of the frame. Only game objects are
		/// destroyed here.
		/// </summary>
		public static void Destroy (Object obj) {
			PlayerLoop.toDestroy.Add ((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Deactivating stops the coroutines of every behaviour that is no longer active.
		/// </summary>
		public void SetActive (bool value) {
			active = value;
			if (!value)
				foreach (PlayerLoop.Routine r in PlayerLoop.routines)
					r.dead |= !r.owner.gameObject.activeInHierarchy;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T AddComponent<T> () where T : Component {
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Calls methodName on every script of an active object, with value when the method takes
		/// one argument.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour b)
					PlayerLoop.Call (b, methodName, value);
		}

		/// <summary>
		/// The first active object with this name, or null.
		/// </summary>
		public static GameObject Find (string name) {
			return PlayerLoop.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return PlayerLoop.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal override bool destroyed { get { return gameObject.destroyed; } set { } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.ToWorld (localPosition); }
			set { localPosition = parent == null ? value : parent.ToLocal (value); }
		}

		Vector3 ToWorld (Vector3 point) {
			point = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parent == null ? point : parent.ToWorld (point);
		}

		Vector3 ToLocal (Vector3 point) {
			point = Quaternion.Inverse (localRotation) * ((parent == null ? point : parent.ToLocal (point)) - localPosition);
			return new Vector3 (point.x / localScale.x, point.y / localScale.y, point.z / localScale.z);
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Turns forward to point at target, keeping up towards the world's up.
		/// </summary>
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position, Vector3.up);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	/// <summary>
	/// A script. The player loop calls its Awake, Start, FixedUpdate, Update, LateUpdate and OnGUI
	/// by name, private or not.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// Runs routine up to its first yield now; the player loop resumes it each frame after
		/// Update, or once a WaitForSeconds has passed in scaled time.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			PlayerLoop.Routine r = new PlayerLoop.Routine { owner = this, body = routine };
			PlayerLoop.routines.Add (r);
			PlayerLoop.Step (r);
			return new Coroutine ();
		}

		/// <summary>
		/// Calls methodName after time seconds, then every repeatRate seconds, in scaled time.
		/// </summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			PlayerLoop.invokes.Add (new PlayerLoop.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}
	}

	public class AudioSource : Behaviour {
		/// <summary>
		/// How often Play sounded: a record for the host, not Unity's.
		/// </summary>
		public int playCount;

		/// <summary>
		/// Sounds only while this source is enabled on an active object.
		/// </summary>
		public void Play () {
			if (enabled && gameObject.activeInHierarchy)
				playCount++;
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	/// <summary>
	/// A body that is not kinematic moves by its velocity each fixed step; no other physics runs.
	/// </summary>
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component {
	}

	public class Collision {
		public readonly GameObject gameObject;

		public Collision (GameObject other) { gameObject = other; }
	}

	public class Animation : Behaviour {
	}

	public class Material {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Texture {
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
		}
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The first enabled camera on an active object tagged MainCamera, or null.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject o in PlayerLoop.objects) {
					Camera c = o.GetComponent<Camera> ();
					if (o.tag == "MainCamera" && o.activeInHierarchy && c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		/// <summary>
		/// Nothing is projected here: the ray starts at the camera and runs along its forward.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray (transform.position, transform.forward);
		}
	}
}
