/*
 * On start, fills this text and the yes/no labels from Locale.
 */
using UnityEngine;

public class QuitLoc : MonoBehaviour {

	public TextMesh Y1, N1;

	// Use this for initialization
	void Start () {
		GetComponent<TextMesh>().text = Locale.AQ;
		Y1.text = Locale.Y;
		N1.text = Locale.N;
	}
}
