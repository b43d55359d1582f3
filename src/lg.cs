using UnityEngine;

public class lg : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		GetComponent<TextMesh>().text = Locale.CLK;
	}
}
