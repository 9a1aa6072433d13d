// A plain stand-in for the Unity engine: the scene's objects, their scripts and the frame that drives
// them. No rendering, physics, audio or hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			// The clone gets only the source's name with "(Clone)", its tag and the given pose.
			// Unity also copies every component and child, which this stub does not.
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj) {
			// Removes a GameObject at once, where Unity destroys it after the current Update loop.
			// Passing a component removes nothing here, while Unity would remove that component.
			Engine.Objects.Remove(obj as GameObject);
		}

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Components<T>().FirstOrDefault();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}

		// Makes the script as a scene load does: its serializable public fields filled, then Awake.
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(field.FieldType)
					&& field.FieldType.GetConstructor(Type.EmptyTypes) != null && field.GetValue(component) == null)
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		// With no hierarchy, the object's own component.
		public T GetComponentInChildren<T> () where T : Component {
			return (T)components.Find(c => c is T);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Objects.Find(o => o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
	}

	public class AudioListener : Component {
		public static float volume = 1;
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		// FNV-1a, the same on every run.
		public static int StringToHash (string name) {
			var hash = -2128831035;
			foreach (var c in name)
				hash = (hash ^ c) * 16777619;
			return hash;
		}

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue(name, out var value) && value;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) {
			Console.WriteLine(message);
		}

		public void Invoke (string methodName, float time) {
			Engine.Later(this, time, () => Engine.Call(this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext())
				Engine.Later(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Stand-in only: what the Unity editor and player do around the scripts.
	public static class Engine {
		public static List<GameObject> Objects = new List<GameObject>();
		// The build settings: each scene's name and the code that builds it.
		public static List<(string name, Action build)> Scenes = new List<(string, Action)>();
		public static KeyCode Key;
		// A click for the next frame, in GUI pixels: x to the right, y down.
		public static Vector3? Click;
		public static List<string> Drawn = new List<string>();
		public static bool QuitAsked;
		internal static int? levelAsked;
		static double time;
		static List<(MonoBehaviour owner, double due, Action action)> timers = new List<(MonoBehaviour, double, Action)>();

		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			time += seconds;
			var due = timers.FindAll(t => t.due <= time);
			foreach (var script in Scripts()) {
				if (!script.started) {
					script.started = true;
					Call(script, "Start");
				}
				Call(script, "Update");
			}
			Drawn.Clear();
			foreach (var script in Scripts())
				Call(script, "OnGUI");
			foreach (var timer in due) {
				timers.Remove(timer);
				if (Objects.Contains(timer.owner.gameObject))
					timer.action();
			}
			Key = KeyCode.None;
			Click = null;
			if (levelAsked is int level) {
				levelAsked = null;
				Objects.Clear();
				timers.Clear();
				Application.loadedLevel = level;
				Application.loadedLevelName = Scenes[level].name;
				Scenes[level].build();
			}
		}

		static List<MonoBehaviour> Scripts () {
			return Components<MonoBehaviour>().ToList();
		}

		internal static IEnumerable<T> Components<T> () {
			return Objects.SelectMany(o => o.components).OfType<T>();
		}

		internal static void Call (object target, string method) {
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
		}

		internal static void Later (MonoBehaviour owner, float seconds, Action action) {
			timers.Add((owner, time + seconds, action));
		}
	}
}
