using UnityEngine;

public class ItemWork : MonoBehaviour {

	public int x, y, C;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Before the fleet is placed, clicks place ships; during battle only clicks on board 2 at the
	/// player's turn fire.
	/// </summary>
	void OnMouseDown() {
		if (!MapCreator.IsCreated) {
			MapCreator.Send_Creator(x, y);
			return;
		}

		if (GameGUI.Cur_Col == C) {
			return;
		}

		if (C == 1 && GameGUI.MapSecond[x,y]) {
			return;
		}

		if (C == 0) {
			return;
		}
		GameGUI.Push(C, x, y);
	}
}
