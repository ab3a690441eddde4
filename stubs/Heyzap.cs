// Stand-in for the Heyzap SDK: it serves no ads and sends nothing. An interstitial is available
// once the SDK was started with a publisher id.
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	internal static string publisherId;

	public static void start (string publisherId, int options) {
		Debug.Log ("Heyzap: start " + publisherId);
		HeyzapAds.publisherId = publisherId;
	}
}

public static class HZInterstitialAd
{
	public static bool isAvailable (string tag) { return !string.IsNullOrEmpty (HeyzapAds.publisherId); }
	public static void show (string tag) { Debug.Log ("Heyzap: interstitial shown, tag " + tag); }
}
