// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3): it sends nothing; it prints the
// screen or event it would send.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public string androidTrackingCode, IOSTrackingCode, otherTrackingCode, productName, bundleIdentifier, bundleVersion;

	public void LogScreen (string title) { Debug.Log ("Analytics " + androidTrackingCode + ": screen " + title); }

	public void LogEvent (string category, string label, string action, long value) {
		Debug.Log ("Analytics " + androidTrackingCode + ": event " + category + "/" + label + "/" + action + " " + value);
	}
}
