using UnityEngine;

public class Quit : MonoBehaviour {
	public GameObject Pop;
	public static bool activ;

	// Update is called once per frame
	void Update () 
	{
		// Cached every frame so other scripts can check whether the quit popup is open.
		activ = Pop.activeSelf;
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Pop.SetActive( !Pop.activeSelf);
		}
	}
}
