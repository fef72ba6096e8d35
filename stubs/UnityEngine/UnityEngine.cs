// A plain stand-in for the Unity engine: what the scripts, the example and the tests call, and a player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute {}
public class HideInInspector : Attribute {}

public struct Vector3 {
	public float x, y, z;
	public static Vector3 zero;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
	public override string ToString () => $"({x}, {y}, {z})";
}

// Keeps the Euler angles it was made from; nothing here composes rotations.
public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion identity;
	public static Quaternion Euler (Vector3 euler) => new Quaternion { eulerAngles = euler };
}

public struct Color {}

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;

	/// <summary>
	/// Unlike Unity, only a GameObject can be cloned here, and the clone keeps the original's name
	/// without the "(Clone)" suffix.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
	{
		var clone = ((GameObject)original).Copy (null);
		clone.SetActive (true);
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return clone;
	}

	/// <summary>
	/// Unity destroys at the end of the frame; here the flag is set at once, and only a flagged
	/// GameObject leaves the live set.
	/// </summary>
	public static void Destroy (Object obj) => obj.destroyed = true;

	public static T FindObjectOfType<T> () where T : Object => GameObject.Live.OfType<T> ().FirstOrDefault ();
}

public class GameObject : Object {
	internal static List<GameObject> scene = new ();
	internal List<Component> components = new ();
	public string tag;
	public Transform transform;
	public bool activeSelf { get; private set; } = true;

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		scene.Add (this);
	}

	internal static IEnumerable<Component> Live => scene.Where (g => g.live).SelectMany (g => g.components);
	internal bool live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live);

	/// <summary>
	/// Unlike Unity, no OnEnable or OnDisable is called.
	/// </summary>
	public void SetActive (bool value) => activeSelf = value;

	/// <summary>
	/// Unity calls Awake during AddComponent; here it waits for the next PlayerLoop.Run frame.
	/// </summary>
	public T AddComponent<T> () where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add (c);
		return c;
	}

	public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

	/// <summary>
	/// A missing method passes silently, whereas Unity by default logs an error when nothing
	/// receives the message.
	/// </summary>
	public void SendMessage (string methodName, object value)
	{
		foreach (var b in components.OfType<MonoBehaviour> ())
			b.Call (methodName, value);
	}

	internal GameObject Copy (Transform parent)
	{
		var g = (GameObject)MemberwiseClone ();
		g.components = components.Select (c => c.Copy (g)).ToList ();
		g.transform = g.GetComponent<Transform> ();
		g.transform.parent = parent;
		scene.Add (g);
		foreach (var child in transform.children.ToList ())
			child.gameObject.Copy (g.transform);
		return g;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public override string name => gameObject.name;
	public Collider collider => GetComponent<Collider> ();
	public Renderer renderer => GetComponent<Renderer> ();
	public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();

	internal Component Copy (GameObject g)
	{
		var c = (Component)MemberwiseClone ();
		c.gameObject = g;
		return c;
	}
}

public class Transform : Component {
	public Transform parent;
	public Vector3 localPosition;
	public Quaternion rotation;
	internal IEnumerable<Transform> children => GameObject.scene.Select (g => g.transform).Where (t => t.parent == this);

	/// <summary>
	/// The parent's rotation and scale are ignored, unlike Unity.
	/// </summary>
	public Vector3 position {
		get => parent == null ? localPosition : parent.position + localPosition;
		set => localPosition = parent == null ? value : value - parent.position;
	}

	public Transform GetChild (int index) => children.ElementAt (index);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class Collider : Behaviour {}
public class BoxCollider : Collider {}
public class CapsuleCollider : Collider {}
public class Renderer : Behaviour {}

public class AudioClip : Object {}
public enum AudioRolloffMode { Linear }

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool playOnAwake;
	public AudioRolloffMode rolloffMode;
	public bool isPlaying { get; private set; }
	public void Play () => isPlaying = true;
	public void Stop () => isPlaying = false;
}

public class MonoBehaviour : Behaviour {
	internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new ();

	internal void Call (string methodName, params object[] args) => GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);

	public void Invoke (string methodName, float time) => StartCoroutine (CallAt (methodName, Time.time + time));

	IEnumerator CallAt (string methodName, float time)
	{
		while (Time.time < time)
			yield return 0;
		Call (methodName);
	}

	// As in Unity, the routine runs up to its first yield at once.
	public void StartCoroutine (IEnumerator routine)
	{
		if (routine.MoveNext ())
			coroutines.Add ((this, routine));
	}
}

public static class PlayerPrefs {
	static Dictionary<string, string> values = new ();
	public static string GetString (string key) => values.TryGetValue (key, out var v) ? v : "";
	public static void SetString (string key, string value) => values[key] = value;
}

public static class Physics {
	// No physics runs here: the host reports contacts itself, so there is nothing to ignore.
	public static void IgnoreCollision (Collider a, Collider b) {}
}

public static class Time {
	public static float deltaTime, time;
}

public static class Screen {
	public static int height = 600;
}

public static class Application {
	public static int targetFrameRate;
}

// The Unity player's part: frames, and loading an empty scene.
public static class PlayerLoop {
	static HashSet<MonoBehaviour> awoken = new (), started = new ();

	public static void Run (int frames, float deltaTime)
	{
		Time.deltaTime = deltaTime;
		for (int i = 0; i < frames; i++) {
			Time.time += deltaTime;
			var scripts = GameObject.Live.OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			// Unlike Unity, a disabled script gets no Awake.
			foreach (var b in scripts.Where (awoken.Add))
				b.Call ("Awake");
			foreach (var b in scripts.Where (started.Add))
				b.Call ("Start");
			foreach (var b in scripts)
				b.Call ("Update");
			foreach (var co in MonoBehaviour.coroutines.ToList ())
				if (!co.owner.gameObject.live || !co.routine.MoveNext ())
					MonoBehaviour.coroutines.Remove (co);
		}
	}

	public static void Clear ()
	{
		GameObject.scene.Clear ();
		MonoBehaviour.coroutines.Clear ();
	}
}
