// Stand-in for the Unity engine: the scene, the frame loop and the objects that the game's scripts
// call, and what example/ needs to build scenes and drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static string scene, next;
		public static int frame;
		public static bool quit;
		internal static List<Call> calls = new List<Call> ();
		internal static AsyncOperation loading;

		public static float time { get { return frame / 60f; } }

		public static void Load (string name) {
			foreach (GameObject o in objects.ToArray ()) {
				Object.DestroyImmediate (o);
			}
			scene = name;
			next = null;
			scenes [name] ();
			if (loading != null) {
				loading.isDone = true;
				loading = null;
			}
		}

		static List<MonoBehaviour> Scripts () {
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ()) {
				if (o.activeInHierarchy) {
					foreach (Component c in o.components) {
						if (c is MonoBehaviour b) list.Add (b);
					}
				}
			}
			return list;
		}

		public static void Frame (Action input = null) {
			foreach (MonoBehaviour b in Scripts ()) {
				if (!b.started) {
					b.started = true;
					if (b.Send ("Start") is IEnumerator routine) b.Run (routine);
				}
			}
			if (input != null) input ();
			foreach (MonoBehaviour b in Scripts ()) {
				b.Send ("Update");
			}
			frame++;
			foreach (Call c in calls.ToArray ()) {
				if (time < c.time || c.op != null && !c.op.isDone || !calls.Remove (c)) continue;
				if (c.method != null) c.owner.Send (c.method);
				else c.owner.Run (c.routine);
			}
			if (next != null) Load (next);
		}
	}

	class Call {
		public MonoBehaviour owner;
		public string method;
		public IEnumerator routine;
		public AsyncOperation op;
		public float time;
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AsyncOperation {
		public bool isDone;
	}

	public enum SystemLanguage { English, Russian }

	public static class Application {
		/// <summary>
		/// Any culture other than Russian reads as English here, whereas Unity reports the device's
		/// own language.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English; }
		}

		public static void LoadLevel (string name) {
			Engine.next = name;
		}

		public static AsyncOperation LoadLevelAsync (string name) {
			LoadLevel (name);
			return Engine.loading = new AsyncOperation ();
		}

		/// <summary>
		/// Only sets the flag that Host's loop and wait command check; Unity closes the player.
		/// </summary>
		public static void Quit () {
			Engine.quit = true;
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Accepts only GameObjects and copies each component shallowly, whereas Unity clones any
		/// Object. The clone keeps the original's parent Transform reference.
		/// </summary>
		public static Object Instantiate (Object original) {
			GameObject o = (GameObject)original;
			GameObject clone = new GameObject (o.name + "(Clone)");
			clone.components.Clear ();
			foreach (Component c in o.components) {
				Component copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			clone.transform = clone.GetComponent<Transform> ();
			return clone;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = (GameObject)Instantiate (original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		/// <summary>
		/// Only the given object leaves the scene and loses its pending calls; its children stay in
		/// Engine.objects, whereas Unity destroys them with the parent.
		/// </summary>
		public static void DestroyImmediate (Object obj) {
			GameObject o = (GameObject)obj;
			Engine.objects.Remove (o);
			Engine.calls.RemoveAll (c => c.owner.gameObject == o);
			o.SendMessage ("OnDestroy");
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal object Send (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Run (IEnumerator routine) {
			if (!routine.MoveNext ()) return;
			Call c = new Call { owner = this, routine = routine, time = Engine.time, op = routine.Current as AsyncOperation };
			if (routine.Current is WaitForSeconds w) c.time += w.seconds;
			Engine.calls.Add (c);
		}

		public void Invoke (string methodName, float time) {
			Engine.calls.Add (new Call { owner = this, method = methodName, time = Engine.time + time });
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return default (T);
		}

		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour b) b.Send (methodName);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition;
		public static KeyCode down, up;

		public static bool GetKeyDown (KeyCode key) {
			return key == down;
		}

		public static bool GetKeyUp (KeyCode key) {
			return key == up;
		}
	}

	public class Camera {
		public static Camera main = new Camera ();
		public float orthographicSize = 5.625f;
		public int pixelWidth = 1280, pixelHeight = 720;

		float unit { get { return orthographicSize * 2 / pixelHeight; } }

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return new Vector3 ((p.x - pixelWidth / 2f) * unit, (p.y - pixelHeight / 2f) * unit, p.z - 10);
		}

		public Vector3 WorldToScreenPoint (Vector3 v) {
			return new Vector3 (v.x / unit + pixelWidth / 2f, v.y / unit + pixelHeight / 2f, v.z + 10);
		}
	}
}
