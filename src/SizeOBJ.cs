using UnityEngine;

public class SizeOBJ : MonoBehaviour 
{
	public float SIZE;
	// Use this for initialization
	void Start () 
	{
		Vector3 v = transform.localScale;
		// Width scales with the camera's world width divided by SIZE; SIZE must be nonzero.
		v.x = (Camera.main.orthographicSize * 2)*Camera.main.pixelWidth / SIZE / Camera.main.pixelHeight; 
		transform.localScale = v;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
