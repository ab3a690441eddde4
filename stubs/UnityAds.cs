// Stand-in for Unity Ads (UnityEngine.Advertisements): it serves no ads and sends nothing. A video
// is ready, in any zone, once it was initialized with a game id.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static string gameId;
		public static bool allowPrecache;

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get { return gameId != null; } }

		public static void Initialize (string appId) {
			Debug.Log ("Unity Ads: initialize " + appId);
			gameId = appId;
		}

		public static bool isReady (string zoneId = null) { return !string.IsNullOrEmpty (gameId); }

		public static void Show (string zoneId, object options) {
			if (isReady (zoneId)) Debug.Log ("Unity Ads: video shown, zone " + (zoneId ?? "default"));
		}
	}
}
