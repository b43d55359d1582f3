/*
 * Labels a difficulty button from Locale and, on click, stores its level and loads the map scene.
 */
using UnityEngine;

public class GUI_Dif : MonoBehaviour
{
		public int DIFF;
	
		private void Start ()
		{
				// Values outside -1 to 2 leave the text unchanged.
				switch (DIFF) {
				case 0:
						GetComponent<TextMesh> ().text = Locale.D0;
						break;
				case 1:
						GetComponent<TextMesh> ().text = Locale.D1;
						break;
				case 2:
						GetComponent<TextMesh> ().text = Locale.D2;
						break;
				case -1:
						GetComponent<TextMesh> ().text = Locale.Diff;
						break;
				}
		}
		
		private void OnMouseUpAsButton ()
		{
				if(Quit.activ) return;
				GameGUI.Bot_Diff = DIFF;
				Application.LoadLevel ("CreateMap");
		}
}
