// Stand-in for the Unity engine: what the game's scripts show and load, and PlayerPrefs. The art and
// prefabs are not in the repo, so Resources gives blank placeholders named after the path.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public class TextMesh : Component {
		public string text;
	}

	public class SpriteRenderer : Behaviour {
	}

	public class Texture2D : Object {
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState (), active = new GUIStyleState ();
	}

	public static class Resources {
		public static Object Load (string path) {
			return Load<GameObject> (path);
		}

		/// <summary>
		/// Any path gives a new placeholder here, never the null Unity returns for a missing asset;
		/// the GameObject is removed from the scene list.
		/// </summary>
		public static T Load<T> (string path) where T : Object {
			if (typeof (T) == typeof (Texture2D)) {
				return new Texture2D { name = path } as T;
			}
			GameObject o = new GameObject (path);
			Engine.objects.Remove (o);
			o.AddComponent<SpriteRenderer> ();
			return o as T;
		}
	}

	public static class PlayerPrefs {
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] pair = line.Split ('=');
							values [pair [0]] = int.Parse (pair [1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values [key] = value;
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in Values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}
	}
}
