/*
 * Checks the ad manager component and the AdMob wrapper by playing the example through Play's
 * commands, or by calling them directly, and then reading the log lines each network prints.
 * AdManager clears the engine and the captured output so that only the new manager's lines are
 * counted. It builds the component on an inactive object and activates it only after every field
 * is set. Ads narrows the log to full-screen ads, and Sequence builds an ad sequence that never
 * skips its first call unless a test turns that on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdTests : Play
{
	// A fresh ad manager set up as in the inspector, woken once its fields are set.
	BelleNor AdManager (AndroidStore store, params AdSequence[] sequences) {
		Engine.Reset ();
		// Clearing drops the lines the splash and menu printed in the Play constructor, so counts
		// such as Lines ("LeadBolt") see only this manager's output.
		output.GetStringBuilder ().Clear ();
		var manager = new GameObject ("AdManager");
		manager.SetActive (false);
		var ads = manager.AddComponent<BelleNor> ();
		ads.googleAnalytics = manager.AddComponent<GoogleAnalyticsV3> ();
		ads.adSequences = sequences;
		ads.androidStore = store;
		ads.bundleIdentifier = "com.example.test";
		ads.gpMoreFunURL = "https://more.example/games";
		ads.gpLeadboltAlertID = "gp-alert";
		ads.amLeadboltAlertID = "am-alert";
		ads.gpLeadboltInterstitialID = "gp-interstitial";
		ads.gpUnityAdsID = "1000001";
		manager.SetActive (true);
		return ads;
	}

	/// <summary>
	/// Banner lines also contain " shown", so they are filtered out to leave only full-screen ads.
	/// </summary>
	string[] Ads () { return Lines (" shown").Where (l => !l.Contains ("banner")).ToArray (); }

	static AdSequence Sequence (AdNetwork failOver, AdNetwork failOver2, params AdNetwork[] networks) {
		return new AdSequence { adSequence = networks, skipFirst = false, failOver = failOver, failOver2 = failOver2 };
	}

	[Fact]
	public void EachStopOfTheGameAsksItsSequenceAndFailsOverOnce () {
		// The four clicks yield three shown ads and exactly one fail-over result line, so one of
		// the stops showed its ad through a fail-over network.
		Run ("click Canvas _levelSelect 3", "click GameManager Paused", "click GameManager Continue", "click GameManager LevelCompleteFun");
		Assert.Equal (new[] {
			"Unity Ads: video shown, zone rewardedVideoZone",
			"AdMob: interstitial ca-app-pub-0000000000000000/1000000002 shown",
			"Chartboost: interstitial shown at Default" }, Ads ());
		Assert.Single (Lines ("fail over result True"));
		Assert.Contains ("Analytics UA-00000000-1: screen Level : 3", Said);
	}

	[Fact]
	public void AdMobInterstitialShowsFromThePauseAndReloadsAfterItCloses () {
		Run ("click Canvas _levelSelect 3", "click GameManager Paused");
		Assert.Contains ("AdMob: interstitial ca-app-pub-0000000000000000/1000000002 shown", Said);
		// The close handler's line must come straight before the new request, so the reload
		// follows the close. Carriage returns are stripped because console lines may end in CRLF.
		Assert.Contains ("HandleInterstitialClosed event received\nAdMob: InterstitialAd ca-app-pub-0000000000000000/1000000002 requested", Said.Replace ("\r", ""));
	}

	[Theory]
	[InlineData (AndroidStore.Google, "https://play.google.com/store/apps/details?id=com.example.test", "https://more.example/games", "gp-alert")]
	[InlineData (AndroidStore.Amazon, "http://www.amazon.com/gp/mas/dl/android?p=com.example.test", "http://www.amazon.com/gp/mas/dl/android?p=com.example.test&showAll=1", "am-alert")]
	public void StoreSettingChoosesIdsAndAddresses (AndroidStore store, string rateUs, string moreFun, string alert) {
		// The sequence is only LEADBOLTALERT with empty fail-overs, so the single LeadBolt line
		// shows which store's alert ID was picked.
		var ads = AdManager (store, Sequence (AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.LEADBOLTALERT));
		Assert.Equal (rateUs, ads.RateUsURL ());
		Assert.Equal (moreFun, ads.MoreFunURL ());
		ads.ShowSequence (0);
		Assert.Equal (new[] { "LeadBolt: ad shown, section " + alert }, Lines ("LeadBolt"));
		// The logged event joins the first three parts with slashes and then adds the value.
		ads.LogEvent ("level", "3", "complete", 1);
		Assert.Single (Lines ("event level/3/complete 1"));
	}

	[Fact]
	public void AdManagerWithoutAnalyticsStillSetsUpItsNetworks () {
		// This manager is built by hand with no GoogleAnalyticsV3 component and with the store
		// left at its default, which the gp-alert line shows picks the Google ID.
		Engine.Reset ();
		var manager = new GameObject ("AdManager");
		manager.SetActive (false);
		var ads = manager.AddComponent<BelleNor> ();
		ads.adSequences = new[] { Sequence (AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.LEADBOLTALERT) };
		ads.gpLeadboltAlertID = "gp-alert";
		manager.SetActive (true);
		// The call goes through the static Instance, so waking without analytics must still
		// register the component.
		BelleNor.Instance.ShowSequence (0);
		Assert.Equal (new[] { "LeadBolt: ad shown, section gp-alert" }, Lines ("LeadBolt"));
	}

	[Fact]
	public void SequenceRotatesSkipsOnlyTheFirstCallAndSetsUpOnlyItsNetworks () {
		var sequence = Sequence (AdNetwork.EMPTY, AdNetwork.EMPTY, AdNetwork.LEADBOLTALERT, AdNetwork.LEADBOLTINTERSTITIAL);
		sequence.skipFirst = true;
		var ads = AdManager (AndroidStore.Google, sequence);
		// Trace with skipFirst: the first call shows nothing, and calls two to four rotate through
		// alert, interstitial, alert, which gives the three expected lines.
		for (int n = 0; n < 4; n++) ads.ShowSequence (0);
		// Index 1 is past the only sequence; it adds no line and throws nothing.
		ads.ShowSequence (1);
		Assert.Equal (new[] { "LeadBolt: ad shown, section gp-alert", "LeadBolt: ad shown, section gp-interstitial", "LeadBolt: ad shown, section gp-alert" }, Lines ("LeadBolt"));
		// Networks outside the sequence print nothing at all.
		Assert.Empty (Lines ("Chartboost"));
		Assert.Empty (Lines ("AdColony"));
		Assert.Empty (Lines ("Unity Ads"));
	}

	[Fact]
	public void FailedNetworkFallsOverOnceToFailOverThenFailOver2 () {
		var ads = AdManager (AndroidStore.Google,
			Sequence (AdNetwork.ADCOLONY, AdNetwork.LEADBOLTALERT, AdNetwork.HEYZAP),
			Sequence (AdNetwork.LEADBOLTINTERSTITIAL, AdNetwork.LEADBOLTALERT, AdNetwork.HEYZAP));
		// Trace: HEYZAP shows nothing, the failOver AdColony prints Video Not Available once, and
		// then failOver2's LeadBolt alert shows.
		ads.ShowSequence (0);
		Assert.Single (Lines ("AdColony: Video Not Available"));
		Assert.Equal (new[] { "LeadBolt: ad shown, section gp-alert" }, Lines ("LeadBolt"));
		// Here failOver's interstitial shows, so failOver2's alert is not reached and only one
		// LeadBolt line is added.
		ads.ShowSequence (1);
		Assert.Equal (new[] { "LeadBolt: ad shown, section gp-alert", "LeadBolt: ad shown, section gp-interstitial" }, Lines ("LeadBolt"));
	}

	[Theory]
	[InlineData (AndroidStore.Google, "Unity Ads: video shown, zone rewardedVideoZone")]
	[InlineData (AndroidStore.Amazon, "LeadBolt: ad shown, section am-alert")]
	public void UnityRewardedAdShowsWhenReadyElseFallsOver (AndroidStore store, string shown) {
		// With Google the rewarded video shows; with Amazon it does not, and failOver's LeadBolt
		// alert shows with the Amazon ID.
		var ads = AdManager (store, Sequence (AdNetwork.LEADBOLTALERT, AdNetwork.EMPTY, AdNetwork.UNITYREWARDEDAD));
		ads.ShowSequence (0);
		Assert.Equal (new[] { shown }, Ads ());
	}

	[Fact]
	public void AdMobInterstitialShowsOnceUntilLoadedAgain () {
		var ad = new AdMob ();
		ad.RequestInterstitial ("unit");
		Assert.True (ad.ShowInterstitial ());
		// A second show with nothing newly loaded still returns true but prints no second ad.
		Assert.True (ad.ShowInterstitial ());
		Assert.Single (Ads ());
		// Requesting again reloads, so the next show prints.
		ad.RequestInterstitial ("unit");
		Assert.True (ad.ShowInterstitial ());
		Assert.Equal (2, Ads ().Length);
	}

	[Fact]
	public void FailedInterstitialLoadIsRetriedTwentyTimesThenInterstitialsStop () {
		var ad = new AdMob ();
		ad.RequestInterstitial ("");
		// The count is 21 request lines: the first attempt plus twenty retries after it fails to
		// load.
		Assert.Equal (21, Lines ("AdMob: InterstitialAd  requested").Length);
		ad.RequestInterstitial ("unit");
		// Once the retries run out, a later request with another unit does not restore showing:
		// ShowInterstitial returns false and nothing prints.
		Assert.False (ad.ShowInterstitial ());
		Assert.Empty (Ads ());
	}
}
