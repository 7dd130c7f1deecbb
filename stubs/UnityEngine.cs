// stand-in for the Unity engine, which can't run here: objects, components, frames, Invoke and
// coroutines, driven by the host through Engine; no rendering, no physics, no scene files
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// the host's side: runs frames and unloads the scene
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		static List<(IEnumerator steps, int frame, float at)> routines = new List<(IEnumerator, int, float)> ();
		static int frame;
		static double physicsLeft;

		// Start once, FixedUpdate for each 0.02 s physics step the frame holds and Update, then due
		// Invokes and coroutines, then LateUpdate
		public static void Frame (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			physicsLeft += Time.deltaTime;
			int steps = (int)(physicsLeft / 0.02);
			physicsLeft -= steps * 0.02;
			// Each script here gets its Start, its FixedUpdate steps and its Update before the
			// next script runs, whereas Unity calls FixedUpdate on every script before any Update.
			foreach (MonoBehaviour b in Running ()) {
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
				for (int i = 0; i < steps; i++)
					b.Call ("FixedUpdate");
				b.Call ("Update");
			}
			foreach (var i in invokes.Where (i => Time.time >= i.at).ToList ()) {
				invokes.Remove (i);
				i.target.Call (i.method);
			}
			// Coroutines go on here after their object is made inactive, but Unity stops them
			// then.
			foreach (var r in routines.Where (r => r.frame < frame && Time.time >= r.at).ToList ()) {
				routines.Remove (r);
				Resume (r.steps);
			}
			foreach (MonoBehaviour b in Running ())
				b.Call ("LateUpdate");
		}

		// as loading a scene does
		public static void Clear ()
		{
			objects.Clear ();
			invokes.Clear ();
			physicsLeft = 0;
			routines.Clear ();
		}

		internal static void Invoke (MonoBehaviour target, string method, float delay)
		{
			invokes.Add ((target, method, Time.time + delay));
		}

		// runs to the next yield, which says when to go on
		internal static void Resume (IEnumerator steps)
		{
			if (steps.MoveNext ())
				routines.Add ((steps, frame, Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static List<MonoBehaviour> Running ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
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

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}
	}

	// keeps the euler angles it was made from
	public struct Quaternion
	{
		internal Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public static class Mathf
	{
		public static float Sin (float f)
		{
			return (float)Math.Sin (f);
		}

		public static float Cos (float f)
		{
			return (float)Math.Cos (f);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// kept in memory only
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel (int index)
		{
			level = index;
		}

		public static int GetQualityLevel ()
		{
			return level;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// a load only records the scene's name: the host builds that scene after Engine.Clear
	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
		}
	}

	public class Object
	{
		// on active objects only
		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			// The clone gets only the name, tag, position and rotation, with no components or
			// children, unlike Unity, which copies the whole object.
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only the flag is set here, while Unity also calls OnEnable or OnDisable on the
			// object's scripts.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			(component as MonoBehaviour)?.Call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// the object itself first, then its children
		public T GetComponentInChildren<T> () where T : Component
		{
			// Inactive children are searched too, unlike Unity, which by default returns
			// components only from active objects.
			return GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		// calls the method on each script of the object; the host delivers triggers and collisions so
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (methodName, value);
		}

		// active objects only
		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position is a plain field here, so children do not move with their parent as they do in
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		internal Transform parent;
		internal List<Transform> children = new List<Transform> ();

		// turned by x, then by y, in degrees
		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float)(Math.Sin (y) * Math.Cos (x)), (float)-Math.Sin (x), (float)(Math.Cos (y) * Math.Cos (x)));
			}
		}

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - position;
			double flat = Math.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 ((float)(Math.Atan2 (-d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// a direct child, active or not
		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public void SetParent (Transform newParent)
		{
			parent?.children.Remove (this);
			parent = newParent;
			// A null parent throws here, whereas Unity's SetParent(null) moves the object to the
			// scene root.
			newParent.children.Add (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (routine);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		// a method of the script by name, public or private, given as many values as it takes
		internal void Call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// An exception thrown by the script reaches the caller unwrapped, whereas Unity logs
			// it and goes on with the frame.
			m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args.Take (m.GetParameters ().Length).ToArray (), null);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		// loads are done at once
		public bool isDone {
			get { return true; }
		}
	}

	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce (Vector3 force, ForceMode mode)
		{
			if (!isKinematic)
				velocity = velocity + force / mass;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			Application.LoadLevel (sceneName);
			return new AsyncOperation ();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		// held in 0..1, so a meter that fills reaches 1 exactly
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}
