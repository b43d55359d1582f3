/*
 * Clicking closes the assigned popup and resets the shared GUI state to zero.
 */
using UnityEngine;

public class ClosePop : MonoBehaviour
{
		public GameObject Pop;

		
		private void OnMouseUpAsButton ()
		{
				GameGUI.State = 0;
				Pop.SetActive (false);
		}
}
