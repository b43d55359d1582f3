/*
 * Unless a delay runs or a Find counter equals 20, a click sets GameGUI.State to 1 and shows UPP.
 */
using UnityEngine;

public class ShowAsk : MonoBehaviour {
	public GameObject UPP;

	void OnMouseUpAsButton () 
	{
		if ((GameGUI.DelayBot > 0 || GameGUI.DelayPause > 0)) {
			return;
		}
		if ((GameGUI.Find_First == 20) || (GameGUI.Find_Second == 20)) {
			return;
		}
		GameGUI.State=1;
		UPP.SetActive(true);
	}
}
