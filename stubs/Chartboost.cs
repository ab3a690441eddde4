// Stand-in for the Chartboost SDK (ChartboostSDK.CBExternal): it serves no ads and sends nothing.
// An interstitial is there at a location once it is cached there with an app id, until it is shown.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public static class CBExternal
	{
		static string appId;
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static bool initialized { get { return appId != null; } }

		public static void init (string appId, string appSignature) {
			Debug.Log ("Chartboost: init " + appId);
			CBExternal.appId = appId;
		}

		public static void cacheInterstitial (CBLocation location) {
			if (!string.IsNullOrEmpty (appId)) cached.Add (location);
		}

		public static bool hasInterstitial (CBLocation location) { return cached.Contains (location); }

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location)) Debug.Log ("Chartboost: interstitial shown at " + location);
		}

		internal static void Reset () {
			appId = null;
			cached.Clear ();
		}
	}
}
