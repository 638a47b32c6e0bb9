// Stand-in for the Unity engine (UnityEngine), which is not here: only the members that the game's
// scripts and the example call, run in Unity's order of calls. It draws, plays and simulates nothing
// beyond that; Engine at the end is the host's side, which Unity keeps to itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A destroyed object tests false, as in Unity.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object o)
		{
			Engine.destroying.Add (o);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Wakes or disables the scripts of the object and of the shown objects under it, when its
		/// parent is shown; a deactivated object's coroutines stop.
		/// </summary>
		public void SetActive (bool value)
		{
			if (active == value)
				return;
			active = value;
			if (transform.parent != null && !transform.parent.gameObject.activeInHierarchy)
				return;
			foreach (var g in SceneManager.objects.Where (g => g.ShownUnder (this)).ToList ()) {
				if (!value)
					Engine.routines.RemoveAll (r => r.owner.gameObject == g);
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ())
					b.Wake (value);
			}
		}

		bool ShownUnder (GameObject top)
		{
			for (var g = this; g != top; g = g.transform.parent.gameObject)
				if (!g.active || g.transform.parent == null)
					return false;
			return true;
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Calls the method, of any access, on every script of the object.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				b.Call (methodName, value == null ? new object[0] : new[] { value });
		}

		static IEnumerable<GameObject> Live {
			get { return SceneManager.objects.Where (g => g.activeInHierarchy).ToList (); }
		}

		public static GameObject Find (string name)
		{
			return Live.FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindWithTag (string tag)
		{
			return FindGameObjectWithTag (tag);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Live.FirstOrDefault (g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Live.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				var script = this as MonoBehaviour;
				if (script != null && script.awoken && gameObject.activeInHierarchy)
					script.Call (value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Console.Error.WriteLine (message);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, Engine.Any).Invoke (this, null));
		}

		/// <summary>
		/// Runs the routine up to its first yield now, and the rest from the frames after.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Routine { owner = this, body = routine });
		}

		/// <summary>
		/// Awake comes once, when the object is first active; OnEnable and OnDisable follow the
		/// object for an enabled script.
		/// </summary>
		internal void Wake (bool on)
		{
			if (on && !awoken) {
				awoken = true;
				Call ("Awake");
			}
			if (awoken && enabled)
				Call (on ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// An exception in a script is logged, and the game goes on, as in Unity.
		/// </summary>
		internal void Call (string method, params object[] args)
		{
			try {
				var m = GetType ().GetMethod (method, Engine.Any);
				if (m != null && m.GetParameters ().Length == args.Length)
					m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double until;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 0 ? this * (1 / magnitude) : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	/// <summary>
	/// Holds a rotation as its Euler angles in 0..360: the scripts only set, read and copy rotations.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { eulerAngles = new Vector3 ((euler.x % 360 + 360) % 360, (euler.y % 360 + 360) % 360, (euler.z % 360 + 360) % 360) };
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (Vector3.zero);

		/// <summary>
		/// Turns the forward axis (z) towards the point: yaw about y, then pitch about x.
		/// </summary>
		public void LookAt (Vector3 worldPosition)
		{
			var d = worldPosition - position;
			double flat = Math.Sqrt (d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler (new Vector3 ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0));
		}
	}

	/// <summary>
	/// A body that is not kinematic moves by its velocity each frame; there is no gravity.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object
	{
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material () };
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AnimationClip : Object
	{
	}

	/// <summary>
	/// Plays nothing: the clips only name the passengers' run and walk.
	/// </summary>
	public class Animation : Behaviour
	{
		public void Play (string animation)
		{
		}

		public void Stop (string name)
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static string GetString (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is string ? (string)v : "";
		}

		public static void SetString (string key, string value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return SceneManager.current; } }

		/// <summary>
		/// The scene loads at the end of the frame; one not in the build list is refused.
		/// </summary>
		public static void LoadLevel (string name)
		{
			int index = SceneManager.build.FindIndex (s => s.Key == name);
			if (index < 0)
				Console.WriteLine ("scene \"" + name + "\" is not in this build");
			else
				LoadLevel (index);
		}

		public static void LoadLevel (int index)
		{
			SceneManager.next = index;
		}

		public static void Quit ()
		{
			Engine.quitting = true;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open: " + url);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static KeyCode? held, pressed, released;

		public static bool GetKey (KeyCode key)
		{
			return held == key;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed == key;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return released == key;
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// The host's side, which the example drives: a fresh run, the keys, and one frame of 1/60 s
	/// (Start, Update, bodies, coroutines on scaled time, then the destroys, the quit and the load).
	/// </summary>
	public static class Engine
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static readonly List<Object> destroying = new List<Object> ();
		internal static bool quitting;
		static double now;

		public static bool quit { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return SceneManager.objects; } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		public static void Reset ()
		{
			now = 0;
			Time.timeScale = 1;
			PlayerPrefs.values.Clear ();
			Input.held = Input.pressed = Input.released = null;
			quit = quitting = false;
		}

		/// <summary>
		/// Down presses the key for one frame and holds it from then on; up releases it for one frame.
		/// </summary>
		public static void Key (KeyCode key, bool down)
		{
			Input.held = Input.pressed = down ? key : (KeyCode?)null;
			Input.released = down ? (KeyCode?)null : key;
		}

		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			if (!r.body.MoveNext ())
				return;
			var wait = r.body.Current as WaitForSeconds;
			r.until = now + (wait == null ? 0 : wait.seconds);
			routines.Add (r);
		}

		public static void Frame ()
		{
			float dt = Time.timeScale / 60;
			now += dt;
			var scripts = SceneManager.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (var b in scripts.Where (b => !b.started && b.gameObject.activeInHierarchy && b.enabled)) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (var b in scripts.Where (b => b.gameObject.activeInHierarchy && b.enabled))
				b.Call ("Update");
			foreach (var body in SceneManager.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Rigidbody> ()).Where (r => r && !r.isKinematic))
				body.transform.position += body.velocity * dt;
			foreach (var r in routines.ToList ())
				if (routines.Contains (r) && now >= r.until)
					Resume (r);
			Input.pressed = Input.released = null;
			foreach (var g in destroying.OfType<GameObject> ()) {
				g.SetActive (false);
				g.destroyed = true;
				SceneManager.objects.Remove (g);
			}
			destroying.Clear ();
			if (quitting) {
				Console.WriteLine ("quit");
				quit = true;
			} else if (SceneManager.next >= 0)
				SceneManager.Load (SceneManager.next);
		}
	}
}
