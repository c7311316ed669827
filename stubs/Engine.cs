// Stand-in for the Unity engine's player loop, not Unity: the loaded scene's objects, one frame at
// a time, scripts' messages found by name, Invoke, coroutines, delayed Destroy and scene loads.
// A host (example/, tests/) registers the build list, loads a scene, steps frames and reports
// input and collisions through the public members here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float step = 0.02f;
		public static bool quit;
		internal static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		internal static int scene = -1, pending = -1;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(float due, MonoBehaviour owner, Action run)> timers = new List<(float, MonoBehaviour, Action)> ();
		static readonly List<(float due, GameObject target)> destroys = new List<(float, GameObject)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>The build list, in build order.</summary>
		public static void Register (params (string name, Action build)[] list)
		{
			scenes = list.ToList ();
		}

		public static string sceneName { get { return scene < 0 ? "" : scenes[scene].name; } }

		/// <summary>What PlayerPrefs holds.</summary>
		public static IReadOnlyDictionary<string, object> saved { get { return PlayerPrefs.values; } }

		/// <summary>The objects of the loaded scene, inactive ones too.</summary>
		public static IEnumerable<GameObject> sceneObjects { get { return objects.ToList (); } }

		/// <summary>Replaces the loaded scene with the one at buildIndex, at once.</summary>
		public static void Load (int buildIndex)
		{
			objects.Clear ();
			timers.Clear ();
			destroys.Clear ();
			pending = -1;
			quit = false;
			scene = buildIndex;
			Debug.Log ("Loaded scene " + sceneName);
			scenes[buildIndex].build ();
		}

		/// <summary>Takes the object and its children out of the scene: a prefab for Instantiate.</summary>
		public static GameObject Prefab (GameObject original)
		{
			objects.Remove (original);
			foreach (var child in original.transform.children)
				Prefab (child.gameObject);
			return original;
		}

		public static void Release (KeyCode key)
		{
			Input.released = key;
		}

		/// <summary>Whether the object has a collider, and it is enabled.</summary>
		public static bool Solid (GameObject o)
		{
			var collider = o.GetComponent<Collider> ();
			return collider != null && collider.enabled;
		}

		/// <summary>
		/// Delivers a collision (or a trigger entry) to every script of both objects, disabled ones
		/// too, unless either collider is missing or disabled.
		/// </summary>
		public static void Collide (GameObject a, GameObject b, bool trigger)
		{
			if (!Solid (a) || !Solid (b))
				return;
			foreach (var (to, other) in new[] { (a, b), (b, a) })
				foreach (var script in to.components.OfType<MonoBehaviour> ().ToList ())
					if (trigger)
						Call (script, "OnTriggerEnter", out _, other.GetComponent<Collider> ());
					else
						Call (script, "OnCollisionEnter", out _, new Collision { gameObject = other });
		}

		/// <summary>
		/// One frame: Awake, OnEnable and Start for what is new, Update, LateUpdate, then due
		/// invokes, coroutines and destroys; a scene load asked for takes effect after it.
		/// </summary>
		public static void Step ()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			var scripts = objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var script in scripts) {
				if (script.gameObject.activeInHierarchy && !script.awoken) {
					script.awoken = true;
					Call (script, "Awake", out _);
				}
				bool on = script.isActiveAndEnabled;
				if (on && !script.wasOn)
					Call (script, "OnEnable", out _);
				script.wasOn = on;
			}
			foreach (var script in scripts)
				if (script.isActiveAndEnabled && !script.started) {
					script.started = true;
					Call (script, "Start", out _);
				}
			foreach (var message in new[] { "Update", "LateUpdate" })
				foreach (var script in scripts)
					if (script.isActiveAndEnabled && script.started)
						Call (script, message, out _);
			var due = timers.Where (t => t.due <= Time.time).OrderBy (t => t.due).ToList ();
			timers.RemoveAll (due.Contains);
			foreach (var timer in due)
				if (!timer.owner.gameObject.destroyed)
					timer.run ();
			foreach (var gone in destroys.Where (d => d.due <= Time.time).ToList ()) {
				destroys.Remove (gone);
				Remove (gone.target);
			}
			Input.released = KeyCode.None;
			if (pending >= 0)
				Load (pending);
		}

		/// <summary>Calls a script's method by name, private or public; false when it has none.</summary>
		internal static bool Call (MonoBehaviour script, string name, out object result, params object[] args)
		{
			var key = (script.GetType (), name);
			if (!methods.TryGetValue (key, out var method))
				methods[key] = method = key.Item1.GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			result = method?.Invoke (script, method.GetParameters ().Length == 0 ? null : args);
			return method != null;
		}

		internal static void Later (MonoBehaviour owner, float seconds, Action run)
		{
			timers.Add ((Time.time + seconds, owner, run));
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds resumes it on scaled time.</summary>
		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				Later (owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume (owner, routine));
		}

		internal static void Destroy (GameObject target, float seconds)
		{
			destroys.Add ((Time.time + seconds, target));
		}

		static void Remove (GameObject target)
		{
			target.destroyed = true;
			objects.Remove (target);
			foreach (var child in target.transform.children.ToList ())
				Remove (child.gameObject);
			target.transform.parent = null;
		}

		/// <summary>
		/// Copies the object, its children and their components into the scene; references that
		/// pointed into the original point into the copy.
		/// </summary>
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object> ();
			var copy = Copy (original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in map.Values.OfType<Component> ())
				for (var type = component.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue (component);
						if (value != null && map.TryGetValue (value, out var mapped))
							field.SetValue (component, mapped);
					}
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject (original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.position = original.transform.position;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.parent = parent;
			foreach (var component in original.components.Where (c => !(c is Transform))) {
				var clone = component.Clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
					script.awoken = script.started = script.wasOn = false;
				copy.components.Add (clone);
				map[component] = clone;
			}
			foreach (var child in original.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
