/*
 * Register maps each scene name to a builder, which Engine.Load calls after it has destroyed the
 * previous scene's objects. Each builder creates objects through Obj, adds the game scripts and
 * sets their public fields. Popups are deactivated last, so their children already exist but stay
 * unreachable until they are shown. Both grids use the same spacing: cells 0.865 apart, with the
 * first row at y 3.68, board one starting at x -8.7 and board two at 1.65.
 */
using Assets;
using Assets.Scripts;
using UnityEngine;

// Builds each scene's objects in code, as the scene files would, with the inspector fields wired.
public static class Scenes {
	public static void Register () {
		Engine.scenes ["Loading"] = Loading;
		Engine.scenes ["Dif"] = Dif;
		Engine.scenes ["CreateMap"] = CreateMap;
		Engine.scenes ["Game"] = Game;
	}

	/// <summary>
	/// Sets the world position directly; a parent only affects activeInHierarchy, because Transform
	/// keeps no local position.
	/// </summary>
	static GameObject Obj (string name, float x, float y, float z = 0, GameObject parent = null) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	static void Cells (int C, float left) {
		for (int X = 0; X < 10; X++) {
			for (int Y = 0; Y < 10; Y++) {
				// Cell (X, Y) sits at left + 0.865X, 3.68 - 0.865Y, so Cell_2_3 on board one is at
				// (-6.97, 1.085).
				ItemWork cell = Obj ("Cell_" + X + "_" + Y, left + X * 0.865f, 3.68f - Y * 0.865f).AddComponent<ItemWork> ();
				cell.x = X;
				cell.y = Y;
				// C is 0 for the cells built in CreateMap and 1 for those built in Game.
				cell.C = C;
			}
		}
	}

	/// <summary>
	/// Gives the popup its own text and Yes and No children; No gets a ClosePop aimed at the popup,
	/// and each caller adds the script that Yes runs.
	/// </summary>
	static QuitLoc Prompt (GameObject pop, float z) {
		pop.AddComponent<TextMesh> ();
		QuitLoc loc = pop.AddComponent<QuitLoc> ();
		loc.Y1 = Obj ("Yes", -2, -1, z, pop).AddComponent<TextMesh> ();
		GameObject no = Obj ("No", 2, -1, z, pop);
		loc.N1 = no.AddComponent<TextMesh> ();
		no.AddComponent<ClosePop> ().Pop = pop;
		return loc;
	}

	static void Loading () {
		Obj ("Camera", 0, 0, -10).AddComponent<CameraSize> ();
	}

	static void Dif () {
		string[] names = { "Difficult", "Easy", "Normal", "Hard" };
		for (int i = 0; i < 4; i++) {
			GameObject o = Obj (names [i], 0, 3 - i * 1.5f);
			o.AddComponent<TextMesh> ();
			// DIFF is -1 for the Difficult title, then 0, 1 and 2 for Easy, Normal and Hard.
			o.AddComponent<GUI_Dif> ().DIFF = i - 1;
		}
		GameObject background = Obj ("Background", 0, 0, 1);
		background.AddComponent<SpriteRenderer> ();
		background.AddComponent<SizeOBJ> ().SIZE = 10;
		Obj ("MoreApps", 7, -4).AddComponent<MoreApsBtn> ();
		GameObject pop = Obj ("QuitPopup", 0, 0, -3);
		Obj ("Quit", -8, 4).AddComponent<Quit> ().Pop = pop;
		Prompt (pop, -3).Y1.gameObject.AddComponent<Exit> ();
		// Deactivated after Yes and No exist, so Find cannot reach them until the popup is shown.
		pop.SetActive (false);
	}

	static void CreateMap () {
		Obj ("MapCreator", 0, 0).AddComponent<MapCreator> ();
		for (int n = 0; n < 10; n++) {
			GameObject ship = Obj ("Ship" + n, 4.5f, 4.5f - n, -2);
			ship.AddComponent<SpriteRenderer> ();
			ship.AddComponent<Ship_create> ().n = n;
			GameObject back = Obj ("Back" + n, 4.5f, 4.5f - n, -1);
			back.AddComponent<SpriteRenderer> ();
			back.AddComponent<Pole_creator> ().n = n;
		}
		Cells (0, -8.7f);
		GameObject hint = Obj ("Hint", -5, -5);
		hint.AddComponent<TextMesh> ();
		hint.AddComponent<HintLoc> ();
		GameObject warning = Obj ("Warning", 0, 0, -3);
		warning.AddComponent<PopWRN> ().txt = warning.AddComponent<TextMesh> ();
		Obj ("Next", 8, -5).AddComponent<next> ().pop = warning;
		warning.SetActive (false);
		Obj ("Home", -9.5f, 5).AddComponent<Home> ();
	}

	static void Game () {
		GameObject ask = Obj ("AskPopup", 0, 0, -3);
		Prompt (ask, -3).Y1.gameObject.AddComponent<Home> ();
		GameObject end = Obj ("EndPopup", 0, 0, -3);
		TextMesh endText = Obj ("EndText", 0, 1, -3, end).AddComponent<TextMesh> ();
		Obj ("Restart", -3, -1, -3, end).AddComponent<ResG> ();
		Obj ("Reset", 0, -1, -3, end).AddComponent<Reset> ();
		Obj ("Home", 3, -1, -3, end).AddComponent<Home> ();
		GameObject turn = Obj ("Turn", 0, 5);
		turn.AddComponent<SpriteRenderer> ();
		GameGUI gui = Obj ("GameGUI", 0, 0).AddComponent<GameGUI> ();
		gui.PopUPEnd = end;
		gui.PopUPAsk = ask;
		gui.Q = turn;
		gui.EndText = endText;
		// Centred on board two: 1.65 + 4.5 × 0.865 ≈ 5.54 and 3.68 - 3.89 ≈ -0.21 lie midway
		// between cells 0 and 9.
		GameObject board = Obj ("Board2", 1.65f + 4.5f * 0.865f, 3.68f - 4.5f * 0.865f);
		board.AddComponent<SpriteRenderer> ();
		board.AddComponent<Pole_Work> ();
		Cells (1, 1.65f);
		Obj ("Ads", 0, 0).AddComponent<AdsChecker> ();
		Obj ("Menu", 9.5f, 5).AddComponent<ShowAsk> ().UPP = ask;
		ask.SetActive (false);
		end.SetActive (false);
	}
}
