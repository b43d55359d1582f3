using UnityEngine;

public class HintLoc : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		GetComponent<TextMesh>().text = Locale.CLK;
	}
}
