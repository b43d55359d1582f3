using UnityEngine;

public class PopWRN : MonoBehaviour {
	public TextMesh txt;

	// Use this for initialization
	void Start () 
	{
		// Text is set once at start, so a later locale change does not update it.
		txt.text = Locale.Warn;
	}
}
