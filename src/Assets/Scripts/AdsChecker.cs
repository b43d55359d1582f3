/*
 * Counts won games in PlayerPrefs and shows an interstitial on each multiple of the interval.
 */
using UnityEngine;

namespace Assets.Scripts
{
	class AdsChecker : MonoBehaviour
	{
		private const int GAMES_TO_SHOW_ADS = 1; // количество игр после которых будет срабатывать интерстишиалка.
		private const string KEY = "games_count";

		public void CheckCountForFullScreen ()
		{
			int gamesCount = PlayerPrefs.GetInt (KEY, 0);

			gamesCount++;

			Debug.Log("Count: " + gamesCount);

			// With the interval at 1, every count matches, so each win shows the ad.
			if (gamesCount % GAMES_TO_SHOW_ADS == 0) {
				Debug.Log("Count3: " + gamesCount);
				AdSDK.ShowIntersisialAd ();
			}

			PlayerPrefs.SetInt (KEY, gamesCount);
			PlayerPrefs.Save ();
		}

		void Start()
		{
			GameGUI.GameWasWon += OnGameWasWon;
		}

		void OnGameWasWon()
		{
			CheckCountForFullScreen ();
		}

		void OnDestroy()
		{
			// Unsubscribes so the static event keeps no handler of a destroyed object.
			GameGUI.GameWasWon -= OnGameWasWon;
		}
	}
}
