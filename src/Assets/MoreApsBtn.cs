/*
 * On click release, calls AdSDK.ShowAppWall and logs the event.
 */
using UnityEngine;

namespace Assets {
	class MoreApsBtn : MonoBehaviour {
		void OnMouseUpAsButton () {
			AdSDK.ShowAppWall();
			Debug.Log("MouseUp");
		}
	}
}
