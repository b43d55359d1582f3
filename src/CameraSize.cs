/*
 * At startup, disables multitouch, waits one second, swaps the locale on Russian systems, then
 * loads the Dif scene.
 */
using UnityEngine;
using System.Collections;

public class CameraSize : MonoBehaviour
{
		IEnumerator Start ()
		{
				Input.multiTouchEnabled = false;
				yield return new WaitForSeconds (1);
				if (Application.systemLanguage.ToString () == "Russian") {
						Locale.SwapLoc ();
				}
				yield return Application.LoadLevelAsync ("Dif");
		}
}
