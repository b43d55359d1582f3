// Stand-in for the ad network's SDK: no network, each call logs which ad was shown.
using System;

public static class AdSDK {
	public static void ShowAppWall () {
		Console.WriteLine ("Ad: app wall");
	}

	public static void ShowIntersisialAd () {
		Console.WriteLine ("Ad: interstitial");
	}
}
