/*
 * Feeds console lines to the game: Main runs Start and then passes each line to Command until
 * input ends or Engine.quit is set. Command turns a line into pointer messages, key state or a
 * count of frames, each advanced through Frame. Show lists what is visible, and the scene name is
 * printed again after a frame only when it has changed.
 */
using System;
using System.Globalization;
using UnityEngine;

// Does the host's part: starts at the first scene, runs the frame loop and turns typed lines into input.
public static class Host {
	/// <summary>
	/// Last scene name printed, so that Shown prints only on a change.
	/// </summary>
	static string shown;

	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Start () {
		Scenes.Register ();
		Engine.quit = false;
		Engine.Load ("Loading");
		Shown ();
	}

	static void Shown () {
		if (shown == Engine.scene) return;
		shown = Engine.scene;
		Console.WriteLine ("Scene: " + shown);
	}

	static void Frame (Action input = null) {
		Engine.Frame (input);
		Shown ();
	}

	static float F (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Mouse (float x, float y) {
		// Scripts read the pointer in screen pixels, so the world point is converted: with the
		// stub camera, (0, 0) becomes (640, 360).
		Input.mousePosition = Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0));
	}

	public static void Command (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// Find skips inactive objects, so a button inside a hidden popup counts as missing here.
		GameObject o = w.Length > 1 ? GameObject.Find (w [1]) : null;
		if ((w [0] == "click" || w [0] == "drag") && o == null) {
			Console.WriteLine ("No active object " + (w.Length > 1 ? w [1] : ""));
			return;
		}
		switch (w [0]) {
		case "click":
			Frame (() => {
				if (w.Length > 3) Mouse (F (w [2]), F (w [3]));
				else Mouse (o.transform.position.x, o.transform.position.y);
				o.SendMessage ("OnMouseDown");
				o.SendMessage ("OnMouseUp");
				o.SendMessage ("OnMouseUpAsButton");
			});
			break;
		case "drag":
			Frame (() => {
				Mouse (o.transform.position.x, o.transform.position.y);
				o.SendMessage ("OnMouseDown");
				Mouse (F (w [2]), F (w [3]));
				o.SendMessage ("OnMouseDrag");
				o.SendMessage ("OnMouseUp");
				o.SendMessage ("OnMouseUpAsButton");
			});
			break;
		case "key":
			// A key press takes two frames: GetKeyDown is true in the first and GetKeyUp in the
			// second.
			Input.down = Enum.Parse<KeyCode> (w [1]);
			Frame ();
			Input.up = Input.down;
			Input.down = KeyCode.None;
			Frame ();
			Input.up = KeyCode.None;
			break;
		case "wait":
			// Seconds become frames at 60 per second, so wait 1.1 runs 66 frames and wait 0.02
			// rounds 1.2 to one frame; a quit stops the loop early.
			for (int i = (int)Math.Round (F (w [1]) * 60); i > 0 && !Engine.quit; i--) {
				Frame ();
			}
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("Commands: click NAME [X Y], drag NAME X Y, key NAME, wait SECONDS, show");
			break;
		}
	}

	static void Show () {
		Console.WriteLine (Engine.scene);
		foreach (GameObject o in Engine.objects) {
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
			TextMesh text = o.GetComponent<TextMesh> ();
			Vector3 p = o.transform.position;
			Quaternion r = o.transform.rotation;
			// Skips objects at z -10 or nearer, such as the Loading camera at -10 and the bot
			// ships the tests expect at -20, and objects with neither an enabled sprite nor a
			// TextMesh.
			if (!o.activeInHierarchy || p.z <= -10 || (sprite == null || !sprite.enabled) && text == null) continue;
			string s = string.Format (CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##})", o.name, p.x, p.y, p.z);
			if (text != null) s += " \"" + (text.text ?? "").Replace ("\n", " ") + "\"";
			if (r.x != 0 || r.y != 0 || r.z != 0) s += string.Format (CultureInfo.InvariantCulture, " rotation ({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r.x, r.y, r.z, r.w);
			Console.WriteLine (s);
		}
	}
}
