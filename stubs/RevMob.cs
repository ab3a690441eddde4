// Stand-in for the RevMob SDK: it serves no ads and sends nothing; it shows what it is asked.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	readonly string appId;
	RevMob (string appId) { this.appId = appId; }

	public static RevMob Start (Dictionary<string, string> appIds, string gameObjectName) {
		appIds.TryGetValue ("Android", out var appId);
		Debug.Log ("RevMob: start " + appId);
		return new RevMob (appId);
	}

	public void ShowFullscreen () { Debug.Log ("RevMob: fullscreen ad shown, app " + appId); }
}
