// Stand-in for the Unity engine, not Unity: only the types and members that the game's scripts
// (src/), the host (example/) and the tests call, doing their work for real in memory. Engine.cs
// holds the frame loop and the hooks through which a host registers scenes and reports input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>A copy of a GameObject, named "name(Clone)", in the loaded scene.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(Object)Engine.Copy ((GameObject)(Object)original, position, rotation);
		}

		public static void Destroy (Object obj, float t)
		{
			// Only a GameObject is accepted here; a component passed in fails the cast, whereas
			// Unity's Destroy also removes a single component.
			Engine.Destroy ((GameObject)obj, t);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool destroyed;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only the flag changes in this stub; Unity runs OnEnable, and Awake the first time,
			// inside SetActive (true) itself, while here they wait for the next Engine.Step.
			active = value;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			// Unity calls Awake and OnEnable on a new script of an active object before
			// AddComponent returns; this stub leaves them to the next Engine.Step.
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			// Only exact names match in this stub; Unity treats a name containing '/' as a path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage (string method)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (script, method, out _);
			if (!received)
				Debug.LogError ("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, wasOn;

		public void Invoke (string method, float time)
		{
			Engine.Later (this, time, () => Engine.Call (this, method, out _));
		}

		public void StartCoroutine (string method)
		{
			Engine.Call (this, method, out object routine);
			Engine.Resume (this, (IEnumerator)routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localEulerAngles;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform up;

		public Transform parent {
			get { return up; }
			set {
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
			}
		}

		/// <summary>Rotations here are kept as Euler angles; see Quaternion.</summary>
		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>Moves along the world axes.</summary>
		public void Translate (float x, float y, float z)
		{
			// Unity's Translate (x, y, z) defaults to the object's local axes, so its rotation
			// turns the move; this stub ignores rotation.
			position = position + new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z)
		{
			localEulerAngles = localEulerAngles + new Vector3 (x, y, z);
		}
	}

	public struct Vector3 {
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
	}

	/// <summary>Holds Euler angles only: nothing here composes rotations.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}
	public class SpriteRenderer : Renderer { }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Kept in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out var value) && value is int i ? i : 0;
		}

		public static float GetFloat (string key)
		{
			return values.TryGetValue (key, out var value) && value is float f ? f : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Application {
		public static void LoadLevel (string name)
		{
			SceneManagement.SceneManager.LoadScene (name);
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
	}

	public enum KeyCode { None, Escape }

	/// <summary>Set by the host: the tilt it holds and the key it released this frame.</summary>
	public static class Input {
		public static Vector3 acceleration;
		internal static KeyCode released;

		public static bool GetKeyUp (KeyCode key)
		{
			return released == key;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	/// <summary>Loads from the build list that the host registers with Engine.Register.</summary>
	public static class SceneManager {
		public static void LoadScene (int buildIndex)
		{
			Engine.pending = buildIndex;
		}

		public static void LoadScene (string name)
		{
			int index = Engine.scenes.FindIndex (s => s.name == name);
			if (index < 0)
				Debug.LogError ("Scene '" + name + "' is not in the build list");
			else
				LoadScene (index);
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = Engine.scene };
		}
	}
}
