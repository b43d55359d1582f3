/*
 * On click release, loads the scene named Dif by name.
 */
using UnityEngine;

public class Home : MonoBehaviour {

	void OnMouseUpAsButton () {
		Application.LoadLevel("Dif");
	}
}
