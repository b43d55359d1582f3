/*
 * Unless a bot delay, pause or popup is active, a click destroys every marker in GameGUI.Xmark1
 * and Xmark2, then loads the Game scene 0.05 seconds later.
 */
using UnityEngine;

public class ResG : MonoBehaviour {
	void LL()
	{
		Application.LoadLevel("Game");
	}
	
	void OnMouseUpAsButton () 
	{
		if (GameGUI.DelayBot > 0 || GameGUI.DelayPause > 0 || (GameGUI.isActivePop)) {
			return;
		}
		for (int i=0; i < 10; i++) {
			for (int j=0; j < 10; j++) {
				if (GameGUI.Xmark1[i,j] != null) {
					DestroyImmediate(GameGUI.Xmark1[i,j]);
				}
			}
		}		
		for (int i=0; i < 10; i++) {
			for (int j=0; j < 10; j++) {
				if (GameGUI.Xmark2[i,j] != null) {
					DestroyImmediate(GameGUI.Xmark2[i,j]);
				}
			}
		}
		Invoke("LL", 0.05f);
	}
}
