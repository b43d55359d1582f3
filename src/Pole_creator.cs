using UnityEngine;

public class Pole_creator : MonoBehaviour {
	public int n;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each flag is a one-shot request for the grid with matching n; resetting it to -1 keeps
		// it from firing again.
		if (Ship_create.Del_Back_n == n) {
			GetComponent<SpriteRenderer>().enabled = false;
			Ship_create.Del_Back_n = -1;
		}
		if (Ship_create.Set_Back_n == n) {
			GetComponent<SpriteRenderer>().enabled = true;
			Ship_create.Set_Back_n = -1;
		}
	}
}
