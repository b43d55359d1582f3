/*
 * Loads the Game scene once MapCreator.BPos is 10; otherwise shows pop for 1.5 seconds.
 */
using UnityEngine;

public class next : MonoBehaviour {
	public GameObject pop;
	void OnMouseUpAsButton () 
	{
		if (MapCreator.BPos == 10) {
			MapCreator.IsCreated = true;
			Application.LoadLevel("Game");
			return;
		}
		pop.SetActive (true);
		Invoke ("Cancel", 1.5f);
	}

	void Cancel()
	{
		pop.SetActive (false);
	}
}
