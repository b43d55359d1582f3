/*
 * Quits the application when this object's collider is clicked.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
	private void OnMouseUpAsButton ()
	{
		Application.Quit ();
	}
}
