/*
 * Lets the player place the ten ships, in Ship_Size order, on GameGUI.ReallyMapFirst before play.
 * Clicks reach Send_Creator while IsCreated is false. Send_Creator lifts ship Pos off the grid,
 * checks the clicked start cell against every other ship with a one-cell gap, and writes the ship
 * there if it fits. The static dx chooses the direction, 1 meaning along x, and Set_D records true
 * for ships along y, which GameGUI.Start relies on when drawing. Start must clear the grid to -1
 * before any placement.
 */
using UnityEngine;

public class MapCreator : MonoBehaviour {
    public static int[] Ship_Size = new int[] {4, 3, 3, 2, 2, 2, 1, 1, 1, 1};
    /// <summary>
    /// Per ship: whether it is placed, its start cell and its direction.
    /// </summary>
    public static bool[] Is_Set = new bool[10];
    public static int[] Set_X = new int[10];
    public static int[] Set_Y = new int[10];
    public static bool[] Set_D = new bool[10];
    
    public static bool IsCreated = false;
    
    public static int dx = 0;
    public static int dy = 1;
    
    public static int Pos = 0;
    /// <summary>
    /// Count of placed ships; Set raises it and UnSet lowers it.
    /// </summary>
    public static int BPos = 0;
    public static int flag_ship = -1;
    public static int flag_x = 0;
    public static int flag_y = 0;
    
    public static bool Used = false;
    
    public static int RotateShip = -1;
    
    public static int Last = -1;
    
    private static GUIStyle Button_y;
    private static GUIStyle Button_x;
    
    /// <summary>
    /// Cells off the board, and cells touching a placed ship in any of eight directions, are
    /// blocked.
    /// </summary>
    private static bool Blocked (int x, int y)
    {
        if (x < 0 || y < 0 || x >= 10 || y >= 10)
        {
            return true;
        }
        if (GameGUI.ReallyMapFirst[x, y] != - 1)
	{
            return true;
        }
        if (x > 0 && GameGUI.ReallyMapFirst[x - 1, y] != - 1)
	{
	    return true;
	}
        if (y > 0 && GameGUI.ReallyMapFirst[x, y - 1] != - 1)
	{
	    return true;
	}
        if (x < 9 && GameGUI.ReallyMapFirst[x + 1, y] != - 1)
	{
	    return true;
	}
        if (y < 9 && GameGUI.ReallyMapFirst[x, y + 1] != - 1)
	{
	    return true;
	}
        if (x > 0 && y > 0 && GameGUI.ReallyMapFirst[x - 1, y - 1] != - 1)
	{
	    return true;
	}
        if (y > 0 && x < 9 && GameGUI.ReallyMapFirst[x + 1, y - 1] != - 1)
	{
	    return true;
	}
        if (x < 9 && y < 9 && GameGUI.ReallyMapFirst[x + 1, y + 1] != - 1)
	{
	    return true;
	}
        if (y < 9 && x > 0 && GameGUI.ReallyMapFirst[x - 1, y + 1] != - 1)
	{
	    return true;
	}
        return false;
    }

	// Use this for initialization
	void Start () {
		for (int i = 0; i < 10; i++) {
			Is_Set[i] = false;
		}

		Button_x = new GUIStyle();
		Button_x.normal.background = Resources.Load<Texture2D>("btn_turn_normal");
		Button_x.active.background = Resources.Load<Texture2D>("btn_turn_push");
		
		Button_y = new GUIStyle();
		Button_y.normal.background = Resources.Load<Texture2D>("btn_turn_light_normal");
		Button_y.active.background = Resources.Load<Texture2D>("btn_turn_light_push");

		Pos = 0;
		BPos = 0;

		IsCreated = false;
		for (int i = 0; i < 10; i++) {
			for (int j = 0; j < 10; j++) {
				GameGUI.ReallyMapFirst[i,j] = -1;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape returns to the Dif scene unless Used is set.
		if (Input.GetKeyUp (KeyCode.Escape) && !Used) {
			Application.LoadLevel("Dif");
		}
	}

    /// <summary>
    /// Clears ship n's cells back to -1 and lowers BPos; an unplaced ship is left untouched, so
    /// BPos is not lowered twice.
    /// </summary>
    public static void UnSet(int n) {
        if (!Is_Set[n])
        {
        	return;
		}
        
        int x = Set_X[n];
        int y = Set_Y[n];
        int dx = 0;
        int dy = 0;
        if (Set_D[n])
        {
            dy = 1;
        } else
        {
            dx = 1;
        }
        
        for (int i = 0; i < Ship_Size[n]; i++)
        {
			GameGUI.ReallyMapFirst[x, y] = -1;
			x += dx;
			y += dy;
        }
        
        Is_Set[n] = false;
        BPos --;
    }

    /// <summary>
    /// The length comes from Ship_Size[Pos], not from n, so callers pass n equal to Pos; for
    /// example, length 4 along x from (7,2) runs to x 10 and fails.
    /// </summary>
    public static bool Valid(int x, int y, int n, bool hor)
    {
        int dx = 0;
        int dy = 0;
        if (hor)
        {
            dx = 1;
        } else
        {
            dy = 1;
        }
        for (int i = 0; i < Ship_Size[Pos]; i++)
        {
            if (Blocked(x, y))
            {
                return false;
            }
            x += dx;
            y += dy;
        }
        return true;
    }

    /// <summary>
    /// Writes Pos into the cells and records the start under n; Set_D stores !h, so true means
    /// along y.
    /// </summary>
    public static void Set(int x, int y, int n, bool h)
    {   
        int dx = 0;
        int dy = 0;
        
        Set_X[n] = x;
        Set_Y[n] = y;
        Set_D[n] = !h;
        
        if (h)
        {
            dx = 1;
        } else
        {
            dy = 1;
        }

        for (int i = 0; i < Ship_Size[Pos]; i++)
        {
			GameGUI.ReallyMapFirst[x, y] = Pos;

			x += dx;
			y += dy;
        } 
        
        Is_Set[Pos] = true;
        BPos ++;
    }   

	public static bool Send_Creator(int x, int y) {
		// Pos -1 means no ship is selected, and the click is accepted without change.
		if (Pos == -1) {
			return true;
		}

		// The selected ship is lifted first so that it does not block its own new position; if the
		// new spot fails, it stays unplaced.
		UnSet(Pos);

		Is_Set[Pos] = false;
		// Rewrites every placed ship into the grid before the check.
		for (int i = 0; i < 10; i++) {
			if (Is_Set[i]) {
				int len = Ship_Size[i];

				int _X = Set_X[i];
				int _Y = Set_Y[i];
				int _dx = 0;
				int _dy = 0;
				if (Set_D[i])
				{
					_dy = 1;
				} else
				{
					_dx = 1;
				}
				for (int j = 0; j < len; j++)
				{
					GameGUI.ReallyMapFirst[_X, _Y] = i;
					_X += _dx;
					_Y += _dy;
				}
			}
		}

		if (!Valid(x, y, Pos, dx == 1)) {
			return false;
		}

		Set(x, y, Pos, dx == 1);
		return true;
	}

	void OnGUI() {

	}
}
