/*
 * Clicking this object loads the CreateMap scene.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	void OnMouseUpAsButton () 
	{
		Application.LoadLevel("CreateMap");
	}
}
