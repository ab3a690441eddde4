// Stand-in for the LeadBolt SDK (AdController): it serves no ads and sends nothing; it shows what
// it is asked.
using UnityEngine;

public static class AdController
{
	public const int TYPE_DISPLAY = 0, TYPE_AUDIO = 1;
	static string sectionId;

	public static void initAdWithSectionId (string sectionId, int type) { AdController.sectionId = sectionId; }
	public static void loadAd () { Debug.Log ("LeadBolt: ad shown, section " + sectionId); }
	public static void loadAudioAd () { Debug.Log ("LeadBolt: audio ad played, section " + sectionId); }
}
