/*
 * Lets the player drag a ship onto the placement grid and tap it to rotate; on release it snaps to
 * cells through MapCreator.Valid and Set, or returns to its start position. The static Del_Back_n
 * and Set_Back_n pass this ship's n to the Pole_creator with the same n, which hides or shows its
 * sprite. OnMouseDown frees the ship's cells, dragging moves it, and release runs Event_Up.
 */
using UnityEngine;

public class Ship_create : MonoBehaviour 
{
	public int n;
	public float EtPositionX;
	public float EtPositionY;
	bool Held;
	float move_d;

	public bool horizontal = true;
	public static int Del_Back_n = -1;
	public static int Set_Back_n = -1;
	// Use this for initialization
	void Start () 
	{
		EtPositionX = transform.position.x;
		EtPositionY = transform.position.y;
		Del_Back_n = -1;
		Set_Back_n = -1;
	}

	// Update is called once per frame
	void Update () 
	{
	}


	void OnMouseDown()
	{
		Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 o = transform.position;
		// A press more than 2 units from the ship's centre is ignored, and move_d of 1 keeps that
		// click from rotating the ship.
		if (Mathf.Abs(v.x - o.x) > 2f || Mathf.Abs(v.y - o.y) > 2f) {
			Held=false;
			move_d = 1;
			return;
		}
		Held = true;
		MapCreator.Used = true;
		MapCreator.Last = -1;
		Del_Back_n = n;
		MapCreator.Pos = n;
		if (MapCreator.Is_Set[n]) {
			MapCreator.UnSet(n);
		}
		move_d = 0;
	}
	
	void OnMouseUpAsButton()
	{
		if (move_d > 0.5f) {return;}
		horizontal = !horizontal;
		if (horizontal) {
			gameObject.transform.rotation = new Quaternion();
		} else {
			gameObject.transform.rotation = Quaternion.Euler(0, 0, 90);
		}
		MapCreator.UnSet(n);
		Event_Up ();
	}
	
	void OnMouseDrag()
	{
		if (!Held) {return;}
		Vector3 v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		v.z = -5;
		if (v.x < -10 || v.x > 10 || v.y < -5 || v.y > 5) {return;}
		move_d += Mathf.Abs(v.x - gameObject.transform.position.x)
					+ Mathf.Abs(v.y - gameObject.transform.position.y);
		gameObject.transform.position = v;
	}

	void Event_Up()
	{
		Held = false;
		Vector3 v = transform.position;
		v.z = -2;
		// Converts world position to grid units, e.g. x = -8.7 + 3*0.865 = -6.105 gives column 3.
		v.x += 8.7f;
		v.x /= 0.865f;
		v.y -= 3.68f;
		v.y *= -1;
		v.y /= 0.865f;
		if (horizontal) {
			// Shifts from the ship's centre to its first cell; a size-4 ship moves back 1.5 cells.
			v.x -= (MapCreator.Ship_Size[n] - 1) / 2f;
		} else {
			v.y -= (MapCreator.Ship_Size[n] - 1) / 2f;
		}
		v.x = (int)(v.x + 0.5f);
		v.y = (int)(v.y + 0.5f);
		if (MapCreator.Valid( (int)v.x, (int)v.y, n, horizontal)) {
			MapCreator.Set  ( (int)v.x, (int)v.y, n, horizontal);
			if (horizontal) {
				v.x += (MapCreator.Ship_Size[n] - 1) / 2f;
			} else {
				v.y += (MapCreator.Ship_Size[n] - 1) / 2f;
			}
			v.x = -8.7f + v.x * 0.865f;
			v.y = 3.68f - v.y * 0.865f;
			Set_Back_n = n;
			gameObject.transform.position = v;
		} else {
			Del_Back_n = n;
			transform.position = new Vector3(EtPositionX, EtPositionY ,-2);
		}
		MapCreator.Last = n;
	}

	void OnMouseUp()
	{
		if (!Held) {return;}
		MapCreator.Used = false;
		Event_Up ();
	}
}
