// Stand-in for the AdColony SDK: it serves no ads and sends nothing. It has a video for each zone
// it was configured with.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	internal static readonly HashSet<string> zones = new HashSet<string> ();

	public static void Configure (string appVersion, string appId, string[] zoneIds) {
		Debug.Log ("AdColony: configure " + appId + " (" + appVersion + ")");
		zones.UnionWith (zoneIds.Where (z => !string.IsNullOrEmpty (z)));
	}

	public static bool IsVideoAvailable (string zoneId) { return zoneId != null && zones.Contains (zoneId); }

	public static void ShowVideoAd (string zoneId) {
		Debug.Log ("AdColony: video shown, zone " + zoneId);
		OnVideoFinished?.Invoke (true);
	}
}
