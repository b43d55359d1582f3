/*
 * Turns a click on the board into a clamped 0..9 cell index and passes it to GameGUI.Push with
 * first argument 1.
 */
using UnityEngine;

public class Pole_Work : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


	void OnMouseUpAsButton()
	{
		int x=0; int y=0;
		float flx=Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		float fly=Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
		flx -= 1.65f;
		fly -= 3.68f;
		fly = -fly;
		// Adding 0.5 before truncating rounds to the nearest cell.
		x = (int)(flx/(0.865f) +0.5f);
		y = (int)(fly/(0.865f) +0.5f);	
		if (x < 0) {x=0;}
		if (x > 9) {x=9;}
		if (y < 0) {y=0;}
		if (y > 9) {y=9;}
		GameGUI.Push (1,x,y);
	}
}
