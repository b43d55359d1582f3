/*
 * Plays the game through Host.Command with the same lines a console user would type, then checks
 * scene names, TextMesh text and the static arrays on GameGUI and MapCreator. Every test starts
 * again at Loading with console output captured. Parallel runs are off because Engine, Input and
 * GameGUI hold static state that all tests share. Battle goes through the menu, places Fleet and
 * enters Game; the other helpers fire at board two and wait for the bot's turn to end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Receives all Console output, including the ad lines that the tests count.
	/// </summary>
	StringWriter log = new StringWriter ();

	/// <summary>
	/// Drop points are ship centres: -7.40 ≈ -8.7 + 1.5 × 0.865, the middle of columns 0 to 3.
	/// Together the ten drops form a fleet that Next accepts.
	/// </summary>
	static readonly string[] Fleet = {
		"drag Ship0 -7.40 3.68", "drag Ship1 -3.51 3.68", "drag Ship2 -7.84 1.95", "drag Ship3 -4.81 1.95",
		"drag Ship4 -8.27 0.22", "drag Ship5 -5.67 0.22", "drag Ship6 -3.51 0.22", "drag Ship7 -8.70 -1.51",
		"drag Ship8 -6.97 -1.51", "drag Ship9 -8.70 -3.24"
	};

	/// <summary>
	/// xUnit creates a new instance for every test, so this runs before each one; DelayBot is set
	/// before the scripts start.
	/// </summary>
	public GameTests () {
		Console.SetOut (log);
		GameGUI.DelayBot = 0;
		Host.Start ();
	}

	static void Do (params string[] lines) {
		foreach (string line in lines) Host.Command (line);
	}

	static string Text (string name) {
		return GameObject.Find (name).GetComponent<TextMesh> ().text;
	}

	static string Click (int x, int y) {
		return "click Cell_" + x + "_" + y;
	}

	/// <summary>
	/// Clones are named after the prefab path plus (Clone); the position filter picks a board by
	/// the sign of x or a layer by z.
	/// </summary>
	static int Marks (string name, Func<Vector3, bool> where) {
		return Engine.objects.Count (o => o.name == name + "(Clone)" && where (o.transform.position));
	}

	/// <summary>
	/// Reaching Dif takes 1.1 s. After Next loads Game at the end of its own frame, one more frame
	/// starts that scene's scripts.
	/// </summary>
	static void Battle (string level) {
		Do ("wait 1.1", "click " + level);
		Do (Fleet);
		Do ("click Next", "wait 0.02");
	}

	static IEnumerable<(int x, int y)> Board () {
		for (int x = 0; x < 10; x++) {
			for (int y = 0; y < 10; y++) yield return (x, y);
		}
	}

	/// <summary>
	/// The first board-two cell with no ship and no shot, scanning each column from the top,
	/// starting at column 0.
	/// </summary>
	static (int x, int y) Water () {
		return Board ().First (c => GameGUI.ReallyMapSecond [c.x, c.y] == -1 && !GameGUI.MapSecond [c.x, c.y]);
	}

	/// <summary>
	/// Advances one frame at a time while Cur_Col stays 1, the value a player's miss sets, and the
	/// bot has fewer than 20 hits. The loop is capped at 1000 steps and calls frame after each
	/// step.
	/// </summary>
	static void BotDone (Action frame = null) {
		for (int i = 0; i < 1000 && GameGUI.Cur_Col == 1 && GameGUI.Find_Second < 20; i++) {
			Do ("wait 0.02");
			if (frame != null) frame ();
		}
	}

	/// <summary>
	/// Hits keep the turn, so all ship cells can be clicked in a row without waiting for the bot.
	/// </summary>
	static void Win () {
		foreach (var c in Board ()) {
			if (GameGUI.ReallyMapSecond [c.x, c.y] != -1) Do (Click (c.x, c.y));
		}
		Do ("wait 0.02");
	}

	// The player misses on board 2 until no water is left or the bot has won; each bot shot in order.
	static List<(int x, int y)> BotShots () {
		List<(int x, int y)> shots = new List<(int x, int y)> ();
		// The water cells are listed before any clicks. Each click is a miss that hands the turn
		// over, and after each bot frame the callback appends the board-one cells newly marked
		// shot, keeping firing order.
		foreach (var w in Board ().Where (c => GameGUI.ReallyMapSecond [c.x, c.y] == -1).ToList ()) {
			if (GameGUI.Find_Second == 20) break;
			Do (Click (w.x, w.y));
			BotDone (() => shots.AddRange (Board ().Where (c => GameGUI.MapFirst [c.x, c.y] && !shots.Contains (c))));
		}
		return shots;
	}

	[Fact]
	public void Loading_turns_multitouch_off_and_loads_the_menu_in_russian () {
		CultureInfo culture = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo ("ru-RU");
		Input.multiTouchEnabled = true;
		try {
			// 0.9 s is 54 frames and still shows Loading; 12 more frames reach Dif.
			Do ("wait 0.9");
			Assert.Equal ("Loading", Engine.scene);
			Assert.False (Input.multiTouchEnabled);
			Do ("wait 0.2");
			Assert.Equal ("Dif", Engine.scene);
			Assert.Equal ("Лёгкий", Text ("Easy"));
		} finally {
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void Menu_sets_the_level_unless_the_quit_prompt_is_open () {
		// While the quit prompt is open, the Normal click changes neither the texts nor the scene.
		Do ("wait 1.1", "key Escape", "click Normal");
		Assert.Equal (Locale.Diff, Text ("Difficult"));
		Assert.Equal (Locale.D1, Text ("Normal"));
		Assert.Equal ("Dif", Engine.scene);
		Do ("click No", "click Normal");
		// Normal's DIFF of 1 becomes Bot_Diff.
		Assert.Equal (1, GameGUI.Bot_Diff);
		Assert.Equal ("CreateMap", Engine.scene);
	}

	[Fact]
	public void Quit_prompt_opens_on_escape_closes_on_no_and_quits_on_yes () {
		Do ("wait 1.1", "key Escape");
		Assert.Equal (Locale.AQ, Text ("QuitPopup"));
		Assert.Equal (Locale.Y, Text ("Yes"));
		Assert.Equal (Locale.N, Text ("No"));
		Do ("click No");
		Assert.Null (GameObject.Find ("QuitPopup"));
		Assert.False (Engine.quit);
		Do ("key Escape", "click Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Background_fills_the_screen_and_more_apps_opens_the_app_wall () {
		Do ("wait 1.1", "click MoreApps");
		Assert.Equal (2f, GameObject.Find ("Background").transform.localScale.x, 3);
		// The ad SDK here only prints, so the log is the evidence.
		Assert.Contains ("Ad: app wall", log.ToString ());
	}

	[Fact]
	public void Dragged_ship_snaps_to_board_one_or_goes_back () {
		// The drop is just off the centre of columns 0 to 3 in row 0, so ship 0 snaps there and
		// fills four cells.
		Do ("wait 1.1", "click Easy", "drag Ship0 -7.3 3.6");
		Vector3 p = GameObject.Find ("Ship0").transform.position;
		Assert.Equal (-8.7f + 1.5f * 0.865f, p.x, 3);
		Assert.Equal (3.68f, p.y, 3);
		Assert.Equal (new[] { 0, 0, 0, 0, -1 }, Enumerable.Range (0, 5).Select (x => GameGUI.ReallyMapFirst [x, 0]));
		Assert.True (GameObject.Find ("Back0").GetComponent<SpriteRenderer> ().enabled);
		// A drop the placement rules refuse sends the ship back to its start, which is y 4.5 - 1
		// for Ship1 in Scenes.
		Do ("drag Ship1 -4.375 2.815");
		Assert.Equal (3.5f, GameObject.Find ("Ship1").transform.position.y);
		Assert.DoesNotContain (1, GameGUI.ReallyMapFirst.Cast<int> ());
		Assert.False (GameObject.Find ("Back1").GetComponent<SpriteRenderer> ().enabled);
		Do ("drag Ship0 9 0");
		Assert.Equal (4.5f, GameObject.Find ("Ship0").transform.position.x);
		Assert.All (GameGUI.ReallyMapFirst.Cast<int> (), v => Assert.Equal (-1, v));
		Assert.False (GameObject.Find ("Back0").GetComponent<SpriteRenderer> ().enabled);
	}

	[Fact]
	public void Tapping_a_placed_ship_turns_it () {
		Do ("wait 1.1", "click Easy", "drag Ship1 -3.51 1.95", "click Ship1");
		// Euler halves the angle, so a 90° turn about z gives z = sin 45° ≈ 0.7071.
		Assert.Equal (0.7071f, GameObject.Find ("Ship1").transform.rotation.z, 3);
		// The drop centred the ship on cell (6, 2); after the turn it covers rows 1 to 3 of column
		// 6.
		Assert.Equal (new[] { -1, 1, 1, 1, -1 }, Enumerable.Range (0, 5).Select (y => GameGUI.ReallyMapFirst [6, y]));
		Assert.Equal (-1, GameGUI.ReallyMapFirst [5, 2]);
		Assert.Equal (-1, GameGUI.ReallyMapFirst [7, 2]);
	}

	[Fact]
	public void Cell_click_moves_the_selected_ship_and_leaves_no_old_cells () {
		// The first cell click lays the four-cell ship down from (2, 3); the next click moves it
		// instead of adding a copy.
		Do ("wait 1.1", "click Easy", Click (2, 3));
		Assert.Equal (new[] { 0, 0, 0, 0 }, Enumerable.Range (3, 4).Select (y => GameGUI.ReallyMapFirst [2, y]));
		Do (Click (5, 1));
		Assert.Equal (new[] { 0, 0, 0, 0 }, Enumerable.Range (1, 4).Select (y => GameGUI.ReallyMapFirst [5, y]));
		Assert.Equal (4, GameGUI.ReallyMapFirst.Cast<int> ().Count (v => v == 0));
		Assert.Equal (1, MapCreator.BPos);
		// One row lower, so (5, 1) is freed.
		Do (Click (5, 2));
		Assert.Equal (new[] { -1, 0, 0, 0, 0 }, Enumerable.Range (1, 5).Select (y => GameGUI.ReallyMapFirst [5, y]));
	}

	[Fact]
	public void Next_warns_until_ten_ships_are_placed_and_escape_or_home_go_back () {
		Do ("wait 1.1", "click Easy", "key Escape");
		Assert.Equal ("Dif", Engine.scene);
		Do ("click Easy", "click Home");
		Assert.Equal ("Dif", Engine.scene);
		// At 1.4 s (84 frames) the warning still shows; it is gone 0.2 s later, while the scene
		// stays the same.
		Do ("click Easy", "click Next", "wait 1.4");
		Assert.Equal (Locale.Warn, Text ("Warning"));
		Do ("wait 0.2");
		Assert.Null (GameObject.Find ("Warning"));
		Assert.Equal ("CreateMap", Engine.scene);
		Do (Fleet);
		Do ("click Next");
		Assert.Equal ("Game", Engine.scene);
	}

	[Theory]
	[InlineData ("Normal")]
	[InlineData ("Hard")]
	public void Battle_draws_the_fleet_and_hides_ten_apart_bot_ships (string level) {
		Battle (level);
		// The z -1 copy of bg_ship4 sits at x -7.40, the first drop in Fleet.
		Assert.Equal (-7.40f, Engine.objects.Single (o => o.name == "bg_ship4(Clone)" && o.transform.position.z == -1).transform.position.x, 2);
		for (int i = 0; i < 10; i++) {
			var cells = Board ().Where (c => GameGUI.ReallyMapSecond [c.x, c.y] == i).ToList ();
			Assert.Equal (MapCreator.Ship_Size [i], cells.Count);
			Assert.True (cells.All (c => c.y == cells [0].y) || cells.All (c => c.x == cells [0].x));
			// A straight ship spans length minus 1 in x + y; for example, (2, 4) to (2, 7) gives 6
			// to 9.
			Assert.Equal (cells.Count - 1, cells.Max (c => c.x + c.y) - cells.Min (c => c.x + c.y));
			Assert.Equal (-20f, GameGUI.Setter_Obj [i].transform.position.z);
		}
		foreach (var c in Board ()) {
			// Any two cells one step apart, diagonals included, are water or belong to the same
			// ship, so bot ships never touch.
			foreach (var d in Board ().Where (d => Math.Abs (d.x - c.x) <= 1 && Math.Abs (d.y - c.y) <= 1)) {
				Assert.True (GameGUI.ReallyMapSecond [c.x, c.y] == -1 || GameGUI.ReallyMapSecond [d.x, d.y] == -1
					|| GameGUI.ReallyMapSecond [c.x, c.y] == GameGUI.ReallyMapSecond [d.x, d.y]);
			}
		}
		if (level == "Hard") {
			var head = Board ().Where (c => GameGUI.ReallyMapSecond [c.x, c.y] == 0);
			Assert.True (head.All (c => c.x == 0) || head.All (c => c.x == 9) || head.All (c => c.y == 0) || head.All (c => c.y == 9));
		}
	}

	[Fact]
	public void Player_hits_keep_the_turn_sinking_shows_the_ship_and_a_miss_hands_it_over () {
		Battle ("Easy");
		var one = Board ().First (c => GameGUI.ReallyMapSecond [c.x, c.y] == 6);
		Do (Click (one.x, one.y));
		Assert.NotNull (GameGUI.Xmark2 [one.x, one.y]);
		Assert.Equal (-1f, GameGUI.Setter_Obj [6].transform.position.z);
		var ring = Board ().Where (c => Math.Abs (c.x - one.x) <= 1 && Math.Abs (c.y - one.y) <= 1 && c != one).ToList ();
		Assert.All (ring, c => Assert.True (GameGUI.MapSecond [c.x, c.y]));
		// Sinking a one-cell ship marks every neighbour as shot and draws one mark at z -1 for
		// each.
		Assert.Equal (ring.Count, Marks ("o", p => p.z == -1));
		var four = Board ().First (c => GameGUI.ReallyMapSecond [c.x, c.y] == 0);
		Do (Click (four.x, four.y));
		// Two hits keep the turn, and ship 0 stays hidden while it has cells left.
		Assert.Equal (2, GameGUI.Find_First);
		Assert.Equal (-20f, GameGUI.Setter_Obj [0].transform.position.z);
		Assert.Equal (0, GameGUI.Cur_Col);
		var w = Water ();
		// Board2 turns the pointer into a cell, so the world centre of w is passed.
		Do ("click Board2 " + (1.65f + w.x * 0.865f).ToString (CultureInfo.InvariantCulture) + " " + (3.68f - w.y * 0.865f).ToString (CultureInfo.InvariantCulture));
		Assert.True (GameGUI.MapSecond [w.x, w.y]);
		Assert.Equal (1, Marks ("o", p => p.z == -2));
		Assert.Equal (1, GameGUI.Cur_Col);
	}

	[Theory]
	[InlineData ("Easy")]
	[InlineData ("Normal")]
	[InlineData ("Hard")]
	public void Bot_fires_after_its_delay_at_unshot_cells_and_follows_a_hit (string level) {
		Battle (level);
		var w = Water ();
		// After 18 frames the turn sprite shows and board one is untouched; exactly one bot shot
		// follows in the next frame.
		Do (Click (w.x, w.y), "wait 0.3");
		Assert.True (GameObject.Find ("Turn").GetComponent<SpriteRenderer> ().enabled);
		Assert.DoesNotContain (true, GameGUI.MapFirst.Cast<bool> ());
		Do ("wait 0.02");
		Assert.Single (GameGUI.MapFirst.Cast<bool> (), true);
		var shots = BotShots ();
		// Each shot cell on board one gets exactly one mark, x or o, on the left half.
		Assert.Equal (GameGUI.MapFirst.Cast<bool> ().Count (s => s), Marks ("x", p => p.x < 0) + Marks ("o", p => p.x < 0));
		int[,] ships = GameGUI.ReallyMapFirst;
		for (int k = 1; k < shots.Count; k++) {
			var a = shots [k - 1];
			var b = shots [k];
			int ship = ships [a.x, a.y];
			// afloat means the ship hit by shot k-1 still had unshot cells before shot k.
			bool afloat = ship != -1 && Board ().Any (c => ships [c.x, c.y] == ship && !shots.Take (k).Contains (c));
			if (level == "Normal" && afloat) Assert.True (a.x == b.x || a.y == b.y);
			if (level == "Hard" && afloat) Assert.Equal (ship, ships [b.x, b.y]);
			// On Hard, a miss never lands next to an earlier hit, diagonals included.
			if (level == "Hard" && ships [b.x, b.y] == -1) {
				Assert.DoesNotContain (shots.Take (k), c => ships [c.x, c.y] != -1 && Math.Abs (c.x - b.x) <= 1 && Math.Abs (c.y - b.y) <= 1);
			}
		}
	}

	[Fact]
	public void Twentieth_hit_wins_and_later_shots_are_ignored () {
		Battle ("Easy");
		Win ();
		// The end popup appears after a delay: it is hidden right after the winning hit and shown
		// by 1.1 s.
		Assert.Null (GameObject.Find ("EndPopup"));
		Do ("wait 1.1");
		Assert.Equal (Locale.Win, Text ("EndText"));
		var w = Water ();
		// After the end, a shot and the Menu button both do nothing.
		Do (Click (w.x, w.y), "click Menu");
		Assert.False (GameGUI.MapSecond [w.x, w.y]);
		Assert.Null (GameObject.Find ("AskPopup"));
	}

	[Fact]
	public void Twentieth_bot_hit_loses_and_shows_the_bot_fleet () {
		Battle ("Hard");
		BotShots ();
		Assert.Equal (20, GameGUI.Find_Second);
		// The loss popup appears between 174 and 186 frames after the bot's last hit.
		Do ("wait 2.9");
		Assert.Null (GameObject.Find ("EndPopup"));
		Do ("wait 0.2");
		Assert.Equal (Locale.Lose, Text ("EndText"));
		Assert.All (GameGUI.Setter_Obj, o => Assert.Equal (-1f, o.transform.position.z));
	}

	[Fact]
	public void Each_end_counts_once_and_shows_the_interstitial () {
		// games_count persists in the PlayerPrefs file across tests, so the check is relative to
		// the start value.
		int count = PlayerPrefs.GetInt ("games_count", 0);
		Battle ("Easy");
		Win ();
		Do ("wait 1.1", "click Restart", "wait 0.1");
		Win ();
		Assert.Equal (count + 2, PlayerPrefs.GetInt ("games_count", 0));
		Assert.Equal (2, log.ToString ().Split ('\n').Count (l => l.Trim () == "Ad: interstitial"));
	}

	[Fact]
	public void Ask_prompt_pauses_the_battle_until_no () {
		Battle ("Easy");
		var w = Water ();
		Do ("click Menu", "key Escape", Click (w.x, w.y));
		Assert.Equal (Locale.AQ, Text ("AskPopup"));
		Assert.False (GameGUI.MapSecond [w.x, w.y]);
		Do ("click No");
		Assert.Null (GameObject.Find ("AskPopup"));
		Do ("key Escape");
		Assert.NotNull (GameObject.Find ("AskPopup"));
		// A board click made while the prompt is up is ignored; the same click with the prompt
		// closed takes the shot.
		Do ("key Escape", "wait 0.02", Click (w.x, w.y), "key Escape");
		Assert.True (GameGUI.MapSecond [w.x, w.y]);
		Assert.Null (GameObject.Find ("AskPopup"));
	}

	[Fact]
	public void Restart_keeps_the_fleet_on_clean_boards_and_reset_goes_to_placement () {
		Battle ("Easy");
		int[,] fleet = (int[,])GameGUI.ReallyMapFirst.Clone ();
		Win ();
		Do ("wait 1.1", "click Restart", "wait 0.1");
		Assert.Equal ("Game", Engine.scene);
		Assert.Equal (fleet, GameGUI.ReallyMapFirst);
		Assert.DoesNotContain (true, GameGUI.MapSecond.Cast<bool> ());
		Assert.Equal (0, GameGUI.Find_First);
		var w = Water ();
		Do (Click (w.x, w.y));
		// Pressed during the bot's turn through the objects list, since Find cannot reach the
		// hidden popup; the shot still being set afterwards shows the press did nothing.
		Engine.objects.Find (o => o.name == "Restart").SendMessage ("OnMouseUpAsButton");
		BotDone ();
		Do ("wait 0.1");
		Assert.True (GameGUI.MapSecond [w.x, w.y]);
		Win ();
		Do ("wait 1.1", "click Reset");
		Assert.Equal ("CreateMap", Engine.scene);
	}

	[Fact]
	public void Placement_rejects_the_edge_and_corner_contact () {
		// Ship 0 is four cells long: from (6, 0) it ends at column 9, while from (7, 0) it would
		// need column 10.
		for (int i = 0; i < 100; i++) GameGUI.ReallyMapFirst [i / 10, i % 10] = -1;
		MapCreator.Pos = 0;
		Assert.True (MapCreator.Valid (6, 0, 0, true));
		Assert.False (MapCreator.Valid (7, 0, 0, true));
		Assert.False (MapCreator.Valid (9, 7, 0, false));
		GameGUI.ReallyMapFirst [4, 4] = 9;
		// With (4, 4) taken, (5, 5) touches it at a corner and row 3 reaches (3, 3) diagonally
		// beside it, while row 2 stays clear.
		Assert.False (MapCreator.Valid (5, 5, 0, true));
		Assert.False (MapCreator.Valid (0, 3, 0, true));
		Assert.True (MapCreator.Valid (0, 2, 0, true));
	}

	[Fact]
	public void Sinking_a_ship_on_the_edge_rings_only_cells_on_the_board () {
		Battle ("Hard");
		var ship = Board ().Where (c => GameGUI.ReallyMapSecond [c.x, c.y] == 0).ToList ();
		foreach (var c in ship) Do (Click (c.x, c.y));
		// Only cells on the board count, so an edge ship gets fewer marks than a full ring.
		var ring = Board ().Where (c => GameGUI.ReallyMapSecond [c.x, c.y] == -1 && ship.Any (s => Math.Abs (s.x - c.x) <= 1 && Math.Abs (s.y - c.y) <= 1)).ToList ();
		Assert.All (ring, c => Assert.True (GameGUI.MapSecond [c.x, c.y]));
		Assert.Equal (ring.Count, Marks ("o", p => p.z == -1));
	}

	[Fact]
	public void Bot_line_stops_at_a_missed_shot () {
		for (int i = 0; i < 100; i++) {
			GameGUI.ReallyMapFirst [i / 10, i % 10] = -1;
			GameGUI.MapFirst [i / 10, i % 10] = false;
		}
		// Bot_Diff 2 is Hard. Ship 1 covers (5, 5) to (5, 7) with two cells already shot, so
		// searching down from (5, 5) reaches (5, 7).
		GameGUI.Bot_Diff = 2;
		GameGUI.ReallyMapFirst [5, 5] = GameGUI.ReallyMapFirst [5, 6] = GameGUI.ReallyMapFirst [5, 7] = 1;
		GameGUI.MapFirst [5, 5] = GameGUI.MapFirst [5, 6] = true;
		GameGUI.Get_Near_Line (5, 5, 0, 1);
		Assert.Equal ((5, 7), (GameGUI.Bot_Find_X, GameGUI.Bot_Find_Y));
		// Across, (6, 5) is shot water, so the line stops there with -1 and never reaches ship 2
		// at (7, 5).
		GameGUI.ReallyMapFirst [7, 5] = 2;
		GameGUI.MapFirst [6, 5] = true;
		GameGUI.Get_Near_Line (5, 5, 1, 0);
		Assert.Equal (-1, GameGUI.Bot_Find_X);
	}

	[Fact]
	public void Board_click_rounds_to_the_nearest_cell_and_clamps () {
		Battle ("Easy");
		// Each entry is a point in cell units and the cell it must hit: 3.4 rounds to 3, 6.6 to 7,
		// and points off the board clamp to 0 or 9; BotDone waits out the turn a previous miss
		// handed over.
		foreach (var (x, y, cx, cy) in new[] { (3.4f, 2f, 3, 2), (6.6f, 6f, 7, 6), (20f, 20f, 9, 9), (-20f, -20f, 0, 0) }) {
			BotDone ();
			Assert.False (GameGUI.MapSecond [cx, cy]);
			Do ("click Board2 " + (1.65f + x * 0.865f).ToString (CultureInfo.InvariantCulture) + " " + (3.68f - y * 0.865f).ToString (CultureInfo.InvariantCulture));
			Assert.True (GameGUI.MapSecond [cx, cy]);
		}
	}
}
