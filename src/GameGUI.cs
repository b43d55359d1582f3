/*
 * Runs a ten-by-ten battleship match between the player and a bot. Ship indices live in the
 * ReallyMap grids, with -1 for water, and shots live in the bool Map grids. The First pair is the
 * board the bot fires at, filled by MapCreator; the Second pair is the board the player fires at,
 * filled here by GoodCrtMap or BadCrtMap in Start. Clicks reach Push with C 1, while Update counts
 * DelayBot down and calls Bot, which calls Push with C 0. A miss hands the turn over through
 * Cur_Col and DelayBot, and Update ends the game when either hit counter reaches 20, the total
 * number of ship cells.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameGUI : MonoBehaviour {

	/// <summary>
	/// Raised once per game by Update through OnGameWasWon, on a loss as well as a win.
	/// </summary>
	public static event Action GameWasWon;

	private static GameObject Empty;
	private static GameObject Fire;
	private static GameObject Blank;
	private static GameObject Ship;

	/// <summary>
	/// The side whose clicks are ignored: ItemWork drops a click when its board C equals this
	/// value, so it is 1 after a player miss and 0 after a bot miss.
	/// </summary>
	public static int Cur_Col = 0;

	/// <summary>
	/// Player hits on ReallyMapSecond ships; 20 is the cell total of Ship_Size
	/// (4+3+3+2+2+2+1+1+1+1), so 20 means every bot ship is sunk.
	/// </summary>
	public static int Find_First = 0;
	/// <summary>
	/// Bot hits on ReallyMapFirst ships, counted up to the same total of 20.
	/// </summary>
	public static int Find_Second = 0;

	/// <summary>
	/// Output of Get_Near_Line; -1 when no cell was picked.
	/// </summary>
	public static int Bot_Find_X, Bot_Find_Y;
	/// <summary>
	/// Difficulty level 0, 1 or 2; Bot, Get_Near_Line and Start branch on it.
	/// </summary>
	public static int Bot_Diff = 0;
	/// <summary>
	/// Last cell the bot hit; Bot searches lines from it until they run dry, then resets it to -1.
	/// </summary>
	public static int Bot_Lock_X = -1, Bot_Lock_Y = -1;

	public static bool[,] MapFirst = new bool[10,10];
	public static bool[,] MapSecond = new bool[10,10];

	public static int[,] ReallyMapFirst = new int [10,10];
	public static int[,] ReallyMapSecond = new int [10,10];

	public static bool prevIsFinish = false;

	public static GameObject[,] Xmark1 = new GameObject[10,10];
	public static GameObject[,] Xmark2 = new GameObject[10,10];

	/// <summary>
	/// Frames left until Update runs Bot; while it is above zero, Push rejects every shot.
	/// </summary>
	public static int DelayBot = 0;
	public static int DelayPause = 0;

	/// <summary>
	/// Bot ship sprites, indexed by the values stored in ReallyMapSecond; Setter_D true means the
	/// ship runs along x, because dy was 0.
	/// </summary>
	public static GameObject[] Setter_Obj;
	public static int[] Setter_X = new int[10];
	public static int[] Setter_Y = new int[10];
	public static bool[] Setter_D = new bool[10];

	/// <summary>
	/// Next ship index that FinishSetShip will write; it must be 0 before a layout starts so that
	/// indices follow Ship_Size order.
	/// </summary>
	public static int Set_Cur = 0;

	private static bool ErrorSet = false;
	
	public GameObject PopUPEnd, PopUPAsk, Q;
	public TextMesh EndText;

	/// <summary>
	/// Walks from the lock cell in steps of (dx,dy) past ship cells that were already shot, and
	/// stops at shot water or at the board edge.
	/// </summary>
	public static void Get_Near_Line(int x, int y, int dx, int dy) {
		Bot_Find_X = -1; Bot_Find_Y = -1;
		
		for (; x < 10 && y < 10 && x >= 0 && y >= 0; x += dx, y += dy) {
			if (ReallyMapFirst[x,y] == -1 && MapFirst[x,y]) {
				return;
			}
			if (!MapFirst[x,y]) {
				// An unshot ship cell is always picked; unshot water is picked only when
				// Random.value exceeds 0.99 * Bot_Diff. At level 2 that bound is 1.98 and is never
				// met, and water that is not picked ends the walk at the next check.
				if (ReallyMapFirst[x,y] != -1 || Random.value > 0.99f * Bot_Diff) {
					Bot_Find_X = x;
					Bot_Find_Y = y;
					return;
				}
			}
			if (ReallyMapFirst[x,y] == -1) {
				return;
			}
		}
	}

	/// <summary>
	/// True only for water cells: those already shot, or those touching, diagonals included, a ship
	/// cell that was shot. Any ship cell yields false, so the random search in Bot never excludes a
	/// ship cell here.
	/// </summary>
	public static bool Near(int x, int y) {
		if (ReallyMapFirst[x,y] != -1) {
			return false;
		}

		if (MapFirst[x,y]) {
			return true;
		}

		if (x > 0 && MapFirst[x-1, y] && ReallyMapFirst[x-1, y] != -1)
			return true;
		if (y > 0 && MapFirst[x, y-1] && ReallyMapFirst[x, y-1] != -1)
			return true;
		if (x < 9 && MapFirst[x+1, y] && ReallyMapFirst[x+1, y] != -1) 
			return true;
		if (y < 9 && MapFirst[x, y+1] && ReallyMapFirst[x, y+1] != -1) 
			return true;

		if (x > 0 && y > 0 && MapFirst[x-1, y-1] && ReallyMapFirst[x-1, y-1] != -1)
			return true;
		if (y > 0 && x < 9 && MapFirst[x+1, y-1] && ReallyMapFirst[x+1, y-1] != -1)
			return true;
		if (x < 9 && y < 9 && MapFirst[x+1, y+1] && ReallyMapFirst[x+1, y+1] != -1) 
			return true;
		if (y < 9 && x > 0 && MapFirst[x-1, y+1] && ReallyMapFirst[x-1, y+1] != -1) 
			return true;

		return false;
	}

	public static void Bot() {
		// Nothing to do once all 20 player ship cells are hit.
		if (Find_Second == 20) {
			return;
		}

		int x, y;
		int Tries = 300;

		// At level 0, truncating Random.value * 9 gives 0-8 in nearly every draw, so the last row
		// and column are reached mainly through the fallback scan; up to 300 redraws avoid cells
		// that were already shot.
		if (Bot_Diff == 0) {
			x = (int)(Random.value * 9);
			y = (int)(Random.value * 9);
			for (; MapFirst[x,y] && Tries > 0; Tries--) {
				x = (int)(Random.value*9);
				y = (int)(Random.value*9);
			}

			// Redraws ran out, so the bot shoots the first unshot cell, scanning x-major from
			// (0,0).
			if (Tries == 0) {
				for (int i = 0; i < 10; i++) {
					for (int j = 0; j < 10; j++) {
						if (!MapFirst[i,j]) {
							Push(0, i, j);
							return;
						}
					}
				}
			}

			Push(0, x, y);
			return;
		}

		prevIsFinish = false;

		// A previous hit is locked: the bot tries the lines +x, +y, -x and -y from it in that
		// order and shoots the first candidate. If all four are exhausted, the lock is dropped and
		// a random shot follows.
		if (Bot_Lock_X != -1) {
			Get_Near_Line(Bot_Lock_X, Bot_Lock_Y, 1, 0);
			if (Bot_Find_X != -1) {
				Push(0, Bot_Find_X, Bot_Find_Y);
				return;
			}

			Get_Near_Line(Bot_Lock_X, Bot_Lock_Y, 0, 1);
			if (Bot_Find_X != -1) {
				Push(0, Bot_Find_X, Bot_Find_Y);
				return;
			}

			Get_Near_Line(Bot_Lock_X, Bot_Lock_Y, -1, 0);
			if (Bot_Find_X != -1) {
				Push(0, Bot_Find_X, Bot_Find_Y);
				return;
			}

			Get_Near_Line(Bot_Lock_X, Bot_Lock_Y, 0, -1);
			if (Bot_Find_X != -1) {
				Push(0, Bot_Find_X, Bot_Find_Y);
				return;
			}

			Bot_Lock_X = -1;
			Bot_Lock_Y = -1;
		}

		{
			x = (int)(Random.value * 10);
			y = (int)(Random.value * 10);

			if (Bot_Diff == 2) {
				prevIsFinish = false;
			}

			// p is the chance, in tenths, that a drawn water cell is redrawn: 8 gives 80% at level
			// 2 and 3 gives 30% at level 1.
			int p = 0;
			if (Bot_Diff == 2)
				p = 8;
			if (Bot_Diff == 1) 
				p = 3;

			// Redraws while the cell is shot, is water that loses the p roll, or is excluded by
			// Near; the budget is whatever remains of the 300 tries. For example, at level 2 a
			// water cell is kept only when (int)(Random.value * 10) is 8 or 9.
			for (; Tries > 0 && (MapFirst[x,y] || ReallyMapFirst[x,y] == -1 && (int)(Random.value * 10) < p || Near(x,y));) {
				x = (int)(Random.value * 10);
				y = (int)(Random.value * 10);
				Tries--;
			}

			// The fallback scans for the first unshot cell that Near does not exclude.
			if (Tries == 0 || prevIsFinish) {
				for (int i = 0; i < 10; i++) {
					for (int j = 0; j < 10; j++) {
						if (!MapFirst[i,j] && !Near(i,j)) {
							Push(0, i, j);
							return;
						}
					}
				}
			}
		}

		Push(0, x, y);
	}

	/// <summary>
	/// Applies one shot: C 1 is the player firing at ReallyMapSecond, and any other C is the bot
	/// firing at ReallyMapFirst. Shots are dropped while a delay runs, while the ask popup is open,
	/// or once either side has 20 hits.
	/// </summary>
	public static void Push(int C, int x, int y) {
		if (DelayBot > 0 || DelayPause > 0 || isActivePop)
			return;

		if (Find_First == 20) {
			return;
		}
		
		if (Find_Second == 20) {
			return;
		}

		GameObject Mark = null;

		if (C == 1) {
			if (State != 0) {
				return;
			}

			// Repeat shots on the bot board are ignored and do not pass the turn.
			if (MapSecond[x,y]) {
				return;
			}

			MapSecond[x,y] = true;

			if (ReallyMapSecond[x,y] != -1) {
				// Marks on this board are placed from origin (1.65, 3.68) at 0.865 per cell, with
				// y growing downward.
				Xmark2[x,y] = (GameObject)Instantiate(Fire, new Vector3(1.65f + x * 0.865f, 3.68f - y * 0.865f, -2), new Quaternion());

				// The ship counts as sunk unless some of its cells in the four straight lines from
				// the hit are still unshot. Each scan stops at water or the edge, and the layout
				// builders keep ships apart, so the scanned cells belong to the hit ship.
				int dx, dy, fx, fy;
				bool Afloat = false;
				fx = x; fy = y;

				//Down
				dx = 0; dy = 1;
				for (; y < 10; x += dx, y += dy) {
					if (ReallyMapSecond[x,y] != -1 && !MapSecond[x,y]) {
						Afloat = true;
					}

					if (ReallyMapSecond[x,y] == -1) {
						break;
					}
				}

				x = fx; y = fy;
				//Up
				dx = 0; dy = -1;
				for (; y >= 0; x += dx, y += dy) {
					if (ReallyMapSecond[x,y] != -1 && !MapSecond[x,y]) {
						Afloat = true;
					}

					if (ReallyMapSecond[x,y] == -1) {
						break;
					}
				}

				x = fx; y = fy;
				//Right
				dx = 1; dy = 0;
				for (; x < 10; x += dx, y += dy) {
					if (ReallyMapSecond[x,y] != -1 && !MapSecond[x,y]) {
						Afloat = true;
					}

					if (ReallyMapSecond[x,y] == -1) {
						break;
					}
				}

				x = fx; y = fy;
				//Left
				dx = -1; dy = 0;
				for (; x >= 0; x += dx, y += dy) {
					if (ReallyMapSecond[x,y] != -1 && !MapSecond[x,y]) {
						Afloat = true;
					}

					if (ReallyMapSecond[x,y] == -1) {
						break;
					}
				}

				x = fx; y = fy;
				// Sunk: the ship sprite moves forward to z -1 and every unshot water cell in the
				// box one cell around it is marked. For example, a 3-long ship along x at (2,4)
				// marks x 1..5 and y 3..5.
				if (!Afloat) {
					Vector3 V = Setter_Obj[ReallyMapSecond[x,y]].transform.position;
					V.z = -1.0f;
					Setter_Obj[ReallyMapSecond[x,y]].transform.position = V;

					int Hor = 0;
					if (Setter_D[ReallyMapSecond[x,y]])
						Hor = 1;

					for (int i = Setter_X[ReallyMapSecond[x,y]] - 1; i <= Setter_X[ReallyMapSecond[x,y]] + 1 + Hor * (MapCreator.Ship_Size[ReallyMapSecond[x,y]] - 1); i++) {
						for (int j = Setter_Y[ReallyMapSecond[x,y]] - 1; j <= Setter_Y[ReallyMapSecond[x,y]] + 1 + (1 - Hor) * (MapCreator.Ship_Size[ReallyMapSecond[x,y]] - 1); j++) {
							if (i < 0 || j < 0 || i > 9 || j > 9 || ReallyMapSecond[i,j] != -1 || MapSecond[i,j]) {
								continue;
							}
							Instantiate(Blank, new Vector3(1.65f + i * 0.865f, 3.68f - j * 0.865f, -1), new Quaternion());
							MapSecond[i,j] = true;
						}
					}
				}
				Find_First++;
			}
			else {
				Instantiate(Blank, new Vector3(1.65f + x * 0.865f, 3.68f - y * 0.865f, -2), new Quaternion());
				Cur_Col = 1;

				// Miss: Cur_Col 1 blocks further clicks on this board, and DelayBot 20 makes
				// Update call Bot on about the twentieth frame after.
				DelayBot = 20;
			}
			
			return;
		}

		MapFirst[x,y] = true;
		if (ReallyMapFirst[x,y] != -1) {
			Xmark1[x,y] = (GameObject)Instantiate(Fire, new Vector3(-8.67f + x * 0.865f, 3.68f - y * 0.865f, -2), new Quaternion());
			Find_Second++;

			// Hit: the bot locks onto this cell so the next Bot call searches around it, and
			// DelayBot restarts so the bot fires again.
			Bot_Lock_X = x;
			Bot_Lock_Y = y;

			if (Find_Second == 20) {
				return;
			}

			DelayBot = 20;

		} else {
			Mark = (GameObject)Instantiate(Blank);
			Mark.transform.position = new Vector3(-8.67f + x * 0.865f, 3.68f - y * 0.865f, -2);
			// Miss: Cur_Col 0 lets the player click the bot board again.
			Cur_Col = 0;
		}
	}

	/// <summary>
	/// True when the cell or any of its eight neighbours holds a bot ship; unlike Blocked it has no
	/// range check, so x and y must be 0-9.
	/// </summary>
	public static bool Bad(int x, int y) {
		if (ReallyMapSecond[x,y] != -1)
			return true;

		if (x > 0 && ReallyMapSecond[x-1,y] != -1)
			return true;
		if (y > 0 && ReallyMapSecond[x,y-1] != -1)
			return true;
		if (x < 9 && ReallyMapSecond[x+1,y] != -1)
			return true;
		if (y < 9 && ReallyMapSecond[x,y+1] != -1)
			return true;

		if (x > 0 && y > 0 && ReallyMapSecond[x-1,y-1] != -1)
			return true;
		if (y > 0 && x < 9 && ReallyMapSecond[x+1,y-1] != -1)
			return true;
		if (x < 9 && y < 9 && ReallyMapSecond[x+1,y+1] != -1)
			return true;
		if (y < 9 && x > 0 && ReallyMapSecond[x-1,y+1] != -1)
			return true;

		return false;
	}


	/// <summary>
	/// Level 2 layout: one of four fixed arrangements packs the six longer ships against one edge,
	/// in Ship_Size order so Set_Cur indices match lengths. Four single cells then go to random
	/// spots that Bad clears. It requires Set_Cur 0 and a ReallyMapSecond cleared to -1.
	/// </summary>
	public static void GoodCrtMap()
	{
		int Pos = (int)(Random.value * 4);
		if (Pos == 0) {
			FinishSetShip(0, 0, 0, 1, 4);
			FinishSetShip(2, 0, 0, 1, 3);
			FinishSetShip(2, 4, 0, 1, 3);
			FinishSetShip(2, 8, 0, 1, 2);
			FinishSetShip(0, 5, 0, 1, 2);
			FinishSetShip(0, 8, 0, 1, 2);
		}
		if (Pos == 1) {
			FinishSetShip(9, 0, 0, 1, 4);
			FinishSetShip(7, 0, 0, 1, 3);
			FinishSetShip(7, 4, 0, 1, 3);
			FinishSetShip(7, 8, 0, 1, 2);
			FinishSetShip(9, 5, 0, 1, 2);
			FinishSetShip(9, 8, 0, 1, 2);
		}
		if (Pos == 2) {
			FinishSetShip(0, 0, 1, 0, 4);
			FinishSetShip(0, 2, 1, 0, 3);
			FinishSetShip(4, 2, 1, 0, 3);
			FinishSetShip(8, 2, 1, 0, 2);
			FinishSetShip(5, 0, 1, 0, 2);
			FinishSetShip(8, 0, 1, 0, 2);
		}
		if (Pos == 3) {
			FinishSetShip(0, 9, 1, 0, 4);
			FinishSetShip(0, 7, 1, 0, 3);
			FinishSetShip(4, 7, 1, 0, 3);
			FinishSetShip(8, 7, 1, 0, 2);
			FinishSetShip(5, 9, 1, 0, 2);
			FinishSetShip(8, 9, 1, 0, 2);
		}

		for (int i = 0; i < 4; i++) {
			int x = (int)(Random.value*10);
			int y = (int)(Random.value*10);
			// Redraws with no limit until a free cell with free neighbours turns up.
			for (; Bad(x, y); x = (int)(Random.value*10), y = (int)(Random.value*10));
			FinishSetShip(x, y, 0, 1, 1);
		}
	}

	/// <summary>
	/// Cells off the board, and cells touching a bot ship in any of eight directions, are blocked,
	/// which keeps ships at least one cell apart.
	/// </summary>
	private static bool Blocked(int x, int y) {	
		if (x < 0 || y < 0 || x >= 10 || y >= 10) {
			return true;
		}

		if (ReallyMapSecond[x, y] != -1) {
			return true;
		}

		if (x > 0 && ReallyMapSecond[x-1, y] != -1)
			return true;
		if (y > 0 && ReallyMapSecond[x, y-1] != -1)
			return true;
		if (x < 9 && ReallyMapSecond[x+1, y] != -1) 
			return true;
		if (y < 9 && ReallyMapSecond[x, y+1] != -1) 
			return true;

		if (x > 0 && y > 0 && ReallyMapSecond[x-1, y-1] != -1)
			return true;
		if (y > 0 && x < 9 && ReallyMapSecond[x+1, y-1] != -1)
			return true;
		if (x < 9 && y < 9 && ReallyMapSecond[x+1, y+1] != -1) 
			return true;
		if (y < 9 && x > 0 && ReallyMapSecond[x-1, y+1] != -1) 
			return true;

		return false;
	}

	/// <summary>
	/// Checks len cells from (x,y), stepping by (dx,dy); for example, len 4 along x from (7,0)
	/// reaches x 10, which Blocked rejects.
	/// </summary>
	public static bool ValidShip(int x, int y, int dx, int dy, int len) {
		for (int i = 0; i < len; i++) {
			if (Blocked(x, y))
				return false;
			x += dx;
			y += dy;
		}

		return true;
	}

	/// <summary>
	/// Creates one sprite per bot ship at z -20, centred over its cells; Push and Update later move
	/// it to z -1. For example, len 3 along x at (2,4) gives (1.65 + 3 * 0.865, 3.68 - 4 * 0.865) =
	/// (4.245, 0.22).
	/// </summary>
	public static void Finish_Set() {
		for (int i = 0; i < 10; i++) {
			int len = MapCreator.Ship_Size[i];

			int x = Setter_X[i], y = Setter_Y[i];

			if (Setter_D[i]) {
				Setter_Obj[i] = (GameObject)(Instantiate(Resources.Load("bg_ship" + len), new Vector3(1.65f + (x + (len - 1) * 0.5f) * 0.865f, 3.68f - y * 0.865f, -20), new Quaternion()));
			} else {
				Setter_Obj[i] = (GameObject)(Instantiate(Resources.Load("bg_ship" + len), new Vector3(1.65f + x * 0.865f, 3.68f - (y + (len - 1) * 0.5f) * 0.865f, -20), new Quaternion(-Mathf.Sqrt(0.5f), Mathf.Sqrt(0.5f), 0, 0)));
			}
		}
	}


	/// <summary>
	/// Records the start and direction for ship Set_Cur, writes that index into each covered cell
	/// and advances Set_Cur; it checks neither bounds nor overlap, so callers validate first.
	/// </summary>
	public static void FinishSetShip(int x, int y, int dx, int dy, int len) {
		Setter_X[Set_Cur] = x;
		Setter_Y[Set_Cur] = y;
		Setter_D[Set_Cur] = (dy == 0);

		for (int i = 0; i < len; i++) {
			ReallyMapSecond[x, y] = Set_Cur;
			x += dx;
			y += dy;
		}

		Set_Cur++;
	}


	/// <summary>
	/// Tries 500 random starts, with x and y in 0-8 and a random direction, then scans every start
	/// along x and then along y. If nothing fits, it raises ErrorSet for BadCrtMap.
	/// </summary>
	public static void SetShip(int len) {
		int x, y;
		int Tries = 500;
		int dx = 0, dy = 0;

		x = (int)(Random.value * 9);
		y = (int)(Random.value * 9);
		if (Random.value < 0.5f) {
			dx = 0;
			dy = 1;
		} else {
			dx = 1;
			dy = 0;
		}
		
		for (; Tries > 0; Tries--) {
			if (ValidShip(x, y, dx, dy, len)) {
				FinishSetShip(x, y, dx, dy, len);
				return;
			}
			
			x = (int)(Random.value * 9);
			y = (int)(Random.value * 9);
			if (Random.value * 2 < 1) {
				dx = 0;
				dy = 1;
			} else {
				dx = 1;
				dy = 0;
			}
		}

		if (Tries == 0) {
			for (int i = 0; i < 10; i++) {
				for (int j = 0; j < 10; j++) {
					if (ValidShip(i, j, 1, 0, len)) {
						FinishSetShip(i, j, 1, 0, len);
						return;
					}
					if (ValidShip(i, j, 0, 1, len)) {
						FinishSetShip(i, j, 0, 1, len);
						return;
					}
				}
			}
		}

		ErrorSet = true;
	}
	

	/// <summary>
	/// Random layout: clears the board and places ships in Ship_Size order, stopping at the first
	/// failure; Start repeats it until ErrorSet stays false.
	/// </summary>
	public static void BadCrtMap() {
		Set_Cur = 0;

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				ReallyMapSecond[i,j] = -1;
			}
		}

		ErrorSet = false;
		
		SetShip(4);
		if (ErrorSet) {
			return;
		}

		SetShip(3);
		if (ErrorSet) {
			return;
		}

		SetShip(3);
		if (ErrorSet) {
			return;
		}
		
		SetShip(2);
		if (ErrorSet) {
			return;
		}


		SetShip(2);
		if (ErrorSet) {
			return;
		}

		SetShip(2);
		if (ErrorSet) {
			return;
		}

		SetShip(1);
		if (ErrorSet) {
			return;
		}

		SetShip(1);
		if (ErrorSet) {
			return;
		}

		SetShip(1);
		if (ErrorSet) {
			return;
		}

		SetShip(1);
		if (ErrorSet) {
			return;
		}
	}

	// Use this for initialization
	void Start () {
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				Xmark1[i,j] = null;
			}
		}

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				Xmark2[i,j] = null;
			}
		}

		// Resets per-game statics, which keep their values across scene loads because they are
		// static.
		State = 0;
		Find_First = 0;
		Find_Second = 0;
		Result = 0;
		Bot_Lock_X = -1;
		Bot_Lock_Y = -1;

		Setter_Obj = new GameObject[10];
		
		// Load prefabs
		Fire = Resources.Load<GameObject>("x");
		Blank = Resources.Load<GameObject>("o");

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				MapSecond[i,j] = false;
			}
		}

		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				MapFirst[i,j] = false;
			}
		}

		// Draws the player's ships on the left board; here Set_D true means vertical, the opposite
		// of Setter_D.
		for (int i = 0; i < 10; i++) {
			int len = MapCreator.Ship_Size[i];

			int x = MapCreator.Set_X[i], y = MapCreator.Set_Y[i];
			if (!MapCreator.Set_D[i]) {
				Instantiate(Resources.Load("bg_ship" + len), new Vector3(-8.7f + (x + (len - 1) * 0.5f) * 0.865f, 3.68f - y * 0.865f, -1), new Quaternion());

			} else {
				Instantiate(Resources.Load("bg_ship" + len), new Vector3(-8.7f + x * 0.865f, 3.68f - (y + (len - 1) * 0.5f) * 0.865f, -1), new Quaternion(-Mathf.Sqrt(0.5f), Mathf.Sqrt(0.5f), 0, 0));

			}
		}

		// Level 2 uses the fixed layouts and the other levels use the random one; ErrorSet starts
		// true so that BadCrtMap runs at least once.
		if (Bot_Diff == 2) {
			Set_Cur = 0;
			for (int i = 0; i < 10; i++) {
				for (int j = 0; j < 10; j++) {
					ReallyMapSecond[i,j] = -1;
				}
			}
			GoodCrtMap();
		}
		else {
			ErrorSet = true;
			while (ErrorSet) {
				BadCrtMap();
			}
		}

		// Sprites are created only after a full layout, so that the Setter arrays are complete.
		Finish_Set();

		Cur_Col = 0;
		BotTurn = Q.GetComponent<SpriteRenderer>();
	}
	
	void SetAAAEnd() {
		PopUPEnd.SetActive(true);
	}

	public static bool isActivePop = false;
	private SpriteRenderer BotTurn;

	public static int State = 0;
	
	// Update is called once per frame
	void Update () {
		// Mirrors the popup state into a static so that Push, which is static, can refuse shots
		// while the popup is open.
		isActivePop = PopUPAsk.activeSelf;

		// Result guards the end handling so it runs once. A player win shows the end popup after 1
		// second; a loss shows it after 3 seconds, with all bot ships revealed.
		if (Find_First == 20 && Result == 0) {
			Result = 1;
			Invoke("SetAAAEnd", 1);
			EndText.text = Locale.Win;
			Debug.Log("Win");
			OnGameWasWon();
			State = 0;
		}

		if (Find_Second == 20 && Result == 0) {
			Result = -1;
			Invoke("SetAAAEnd", 3);
			EndText.text = Locale.Lose;
			Debug.Log("Lose");
			OnGameWasWon();
			Vector3 V;
			for (int i = 0; i < 10; i++) {
				V = Setter_Obj[i].transform.position;
				V.z = -1.0f;
				Setter_Obj[i].transform.position = V;
			}
			State = 0;
		}

		if (State != 0) {
			return;
		}

		if (DelayPause > 0) {
			DelayPause--;
		}

		// Checked before the decrement. DelayBot is cleared before Bot so that Push accepts the
		// shot, and a hit's new value of 20 turns the indicator on below in the same frame.
		if (DelayBot == 1) {
			DelayBot = 0;
			BotTurn.enabled = false; 
			Bot();
		}

		if (DelayBot == 20) {
			BotTurn.enabled = true; 
		}

		if (DelayBot > 0) {
			DelayBot--;
		}

		// Escape toggles the quit popup only when no delay is running and the game is undecided.
		if (Input.GetKeyUp(KeyCode.Escape) && DelayPause == 0 && DelayBot == 0 && Result == 0) {
			PopUPAsk.SetActive(!PopUPAsk.activeSelf);
		}
	}

	private static int Result = 0;

	/// <summary>
	/// The null check avoids invoking an event that has no subscribers.
	/// </summary>
	private static void OnGameWasWon() {
		if (GameWasWon != null)
			GameWasWon();
	}

	void OnGUI() {
	}
}
