/*
 * Runs a persistent singleton that configures ads and analytics for one store and shows
 * interstitials from configured rotations. initialize, reached from Awake, Start or Instance, runs
 * its main body once. That body copies the Amazon or Google inspector fields into private working
 * fields, requests the AdMob banner if enabled, and initializes every network named in any
 * sequence or failover. ShowSequence then takes a sequence's current network, advances its Count
 * and calls showAdNetwork, falling back to ShowFailover when that returns false. Failover is
 * driven only by the boolean each per-network Show method returns.
 */
using System;
using System.Collections.Generic;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class BelleNor : MonoBehaviour
{
	/// <summary>
	/// Indexed by sequenceId in ShowSequence; each entry keeps its own rotation position.
	/// </summary>
	[Header("BELLENOR Version 1.3.1")] 
	public AdSequence[] adSequences;
	public bool admobBanner;
	public AdPosition admobBannerPosition;

	/// <summary>
	/// Guards the one-time part of initialize, which Instance calls on every access.
	/// </summary>
	private bool initialized = false;
	
	public BannerSize admobBannerSize = BannerSize.SmartBanner;
	[Tooltip ("The application name. This value should be modified in the Unity Player Settings.")]
	public string productName;
	[Tooltip("The application identifier. Example value: com.company.app.")]
	public string bundleIdentifier;
	[Tooltip("The application version. Example value: 1.2")]
	public string bundleVersion;
	[Tooltip("Support Email Address")]
	public string  supportEmail;

	[Tooltip("Android Store")]
	public AndroidStore androidStore;

	[Header("Google Play")] 
	public string gpMoreFunURL;
	/// <summary>
	/// Prefix that initialize joins with bundleIdentifier to form the Google rate-us URL.
	/// </summary>
	[Tooltip("Google Play: Rate Us URL")]
	private string gpRateUsURL = "https://play.google.com/store/apps/details?id=";

	[Tooltip("Google Play: Admob Banner ID")]
	public string gpAdmobBannerID;
	[Tooltip("Google Play: Admob Interstitial ID")]
	public string gpAdmobInterstitialID;
	[Tooltip("Google Play: Leadbolt Alert ID")]
	public string gpLeadboltAlertID;
	[Tooltip("Google Play: Leadbolt Interstitial ID")]
	public string gpLeadboltInterstitialID;
	[Tooltip("Google Play: Leadbolt Audio ID")]
	public string gpLeadboltAudioID;
	[Tooltip("Google Play: Revmob Interstitial ID")]
	public string gpRevmobInterstitialID;
	[Tooltip("Google Play: Heyzap ID")]
	public string gpHeyzapID;
	[Tooltip("Google Play: Chartboost ID")]
	public string gpChartboostID;
	[Tooltip("Google Play: Chartboost Signature")]
	public string gpChartboostSignature;
	[Tooltip("Google Play: AdColony App ID")]
	public string gpAdColonyAppID;
	[Tooltip("Google Play: AdColony Zone ID")]
	public string gpAdColonyZoneID;
	[Tooltip("Google Play: Unity Ads ID")]
	public string gpUnityAdsID;
	
	/// <summary>
	/// Amazon prefix; initialize appends bundleIdentifier, and the more-fun URL adds a show-all
	/// query to that result.
	/// </summary>
	private string amRateUsURL = "http://www.amazon.com/gp/mas/dl/android?p=";
	
	[Header("Amazon Store")] 
	[HideInInspector]
	public string amAdmobBannerID;
	[HideInInspector]
	[Tooltip("Amazon Store: Admob Interstitial ID")]
	public string amAdmobInterstitialID;
	[Tooltip("Amazon Store: Leadbolt Alert ID")]
	[HideInInspector]
	public string amLeadboltAlertID;
	[Tooltip("Amazon Store: Leadbolt Interstitial ID")]
	[HideInInspector]
	public string amLeadboltInterstitialID;
	[Tooltip("Amazon Store: Leadbolt Audio ID")]
	[HideInInspector]
	public string amLeadboltAudioID;
	[Tooltip("Amazon Store: Revmob Interstitial ID")]
	[HideInInspector]
	public string amRevmobInterstitialID;
	[Tooltip("Amazon Store: Heyzap ID")]
	[HideInInspector]
	public string amHeyzapID;
	[Tooltip("Amazon Store: Chartboost ID")]
	[HideInInspector]
	public string amChartboostID;
	[Tooltip("Amazon Store: Chartboost Signature")]
	[HideInInspector]
	public string amChartboostSignature;
	[Tooltip("Amazon Store: AdColony App ID")]
	[HideInInspector]
	public string amAdColonyAppID;
	[Tooltip("Amazon Store: AdColony Zone ID")]
	[HideInInspector]
	public string amAdColonyZoneID;
	[Tooltip("Amazon Store: Unity Ads ID")]
	[HideInInspector]
	public string amUnityAdsID;

	[Header("Apple Store")] 
	[HideInInspector]
	public string aSMoreFunURL;
	[Tooltip("Apple Store: Rate Us URL")]
	[HideInInspector]
	public string aSRateUsURL;
	
	[Tooltip("Apple IOS: Admob Banner ID")]
	[HideInInspector]
	public string aSAdmobBannerID;
	[Tooltip("Apple IOS: Admob Interstitial ID")]
	[HideInInspector]
	public string aSAdmobInterstitialID;
	[Tooltip("Apple IOS: Leadbolt Alert ID")]
	[HideInInspector]
	public string aSLeadboltAlertID;
	[Tooltip("Apple IOS: Leadbolt Interstitial ID")]
	[HideInInspector]
	public string aSLeadboltInterstitialID;
	[Tooltip("Apple IOS: Leadbolt Audio ID")]
	[HideInInspector]
	public string aSLeadboltAudioID;
	[Tooltip("Apple IOS: Revmob Interstitial ID")]
	[HideInInspector]
	public string aSRevmobInterstitialID;
	[Tooltip("Apple IOS: Heyzap ID")]
	[HideInInspector]
	public string aSHeyzapID;
	[Tooltip("Apple IOS: Chartboost ID")]
	[HideInInspector]
	public string aSChartboostID;
	[Tooltip("Apple IOS: Chartboost Signature")]
	[HideInInspector]
	public string aSChartboostSignature;
	[Tooltip("Apple IOS: AdColony App ID")]
	[HideInInspector]
	public string aSAdColonyAppID;
	[Tooltip("Apple IOS: AdColony Zone ID")]
	[HideInInspector]
	public string aSAdColonyZoneID;
	[Tooltip("Apple IOS: Unity Ads ID")]
	[HideInInspector]
	public string aSUnityAdsID;

	[Header("Google Analytics")] 
	public string gPAnalyticsTrackingCode;
	[Tooltip("Apple Store: Analyitcs tracking code.")]
	[HideInInspector]
	public string aSAnalyticsTrackingCode;
	
	
	/// <summary>
	/// Working values copied from the store-specific fields by initialize; read by the getters and
	/// the network methods.
	/// </summary>
	private string moreFunURL;
	private string rateUsURL;
	private string admobBannerID;
	private string admobInterstitialID;
	private string leadboltAlertID;
	private string leadboltInterstitialID;
	private string leadboltAudioID;
	private string heyzapID;
	private string chartboostID;
	private string chartboostSignature;
	private string adColonyAppID;
	private string adColonyZoneID;
	private string unityAdsID;
	
	/// <summary>
	/// Once-only guards for the AdMob banner, AdMob interstitial, RevMob and Heyzap setup methods.
	/// </summary>
	private bool initAdmobBanner = false;
	private bool initAdmobInterstitial = false;
	private bool initRevmob = false;
	 private bool initHeyzap = false;
	/// <summary>
	/// Rebuilt in initialize with a single Android key holding the chosen store's RevMob ID.
	/// </summary>
	public Dictionary<string, string> revmobIds;
	
	/// <summary>
	/// Either amazon or google, passed to AdColony in its client options.
	/// </summary>
	string store;

	private static BelleNor _instance;
    public GoogleAnalyticsV3 googleAnalytics;
    private RevMob revmob;

    /// <summary>
    /// Created with the component and not reassigned here, so the null checks in HideBanner and
    /// ShowBanner pass.
    /// </summary>
    private AdMob adMob = new AdMob();

	/// <summary>
	/// Overwrites _instance unconditionally and calls initialize, whose once-only guard keeps a
	/// second call from repeating setup.
	/// </summary>
	public void Start(){
		_instance = this;
		initialize();
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The first instance registers itself and survives scene loads; a later copy that is not the
	/// registered one destroys its own GameObject.
	/// </summary>
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			initialize();
			DontDestroyOnLoad(this);
		}
		else
		{
			if (this != _instance)
			{
				Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Searches the scene when no instance is registered yet and calls initialize on every access;
	/// returns null if no BelleNor exists.
	/// </summary>
	public static BelleNor Instance
	{
		get
		{
			// Instance requiered for the first time, we look for it
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<BelleNor>();
				
				if(_instance != null && _instance.gameObject != null){
					DontDestroyOnLoad(_instance.gameObject);
				}
			}
				
			if (_instance != null) {
				_instance.initialize();
			}
			
			return _instance;
		}
	}
   
    /// <summary>
    /// Silently ignored when no GoogleAnalyticsV3 component is assigned; LogEvent behaves the same.
    /// </summary>
    public void LogScreen(string title)
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogScreen(title);
        }
    }
    
    public void LogEvent(string category, string label, string action, long value)
    {
        if (googleAnalytics != null)
        {
            googleAnalytics.LogEvent(category, label, action, value);
        }
    }
    
    /// <summary>
    /// Returns the value initialize computed; before initialize runs it is null.
    /// </summary>
    public string MoreFunURL() {
        return moreFunURL;
    }

	public string SupportEmail() {
		return supportEmail;
	}

    public string RateUsURL() {
        return rateUsURL;
    }
    
    void initialize() {
		//allow user to enter analytics even if already initilized
		if (googleAnalytics != null) {
			googleAnalytics.otherTrackingCode = gPAnalyticsTrackingCode;
		}
		
		if (!initialized) {
			if (googleAnalytics != null) {
				googleAnalytics.androidTrackingCode = gPAnalyticsTrackingCode;
				googleAnalytics.IOSTrackingCode = aSAnalyticsTrackingCode;
				googleAnalytics.productName = productName;
				googleAnalytics.bundleVersion = bundleVersion;
				googleAnalytics.bundleIdentifier = bundleIdentifier;
			}
			
			// With bundleIdentifier com.company.app, the Amazon branch gives rateUsURL as the
			// Amazon prefix plus com.company.app, and moreFunURL as that plus &showAll=1.
			if (androidStore == AndroidStore.Amazon) {
				store = "amazon";
				rateUsURL = amRateUsURL  + bundleIdentifier;
				moreFunURL = rateUsURL + "&showAll=1";
				admobBannerID = amAdmobBannerID;
				admobInterstitialID = amAdmobInterstitialID;
				leadboltAlertID = amLeadboltAlertID;
				leadboltInterstitialID = amLeadboltInterstitialID;
				leadboltAudioID = amLeadboltAudioID;
				heyzapID = amHeyzapID;
				chartboostID = amChartboostID;
				chartboostSignature = amChartboostSignature;
				adColonyAppID = amAdColonyAppID;
				adColonyZoneID = amAdColonyZoneID;
				revmobIds = new Dictionary<string, string>() {{"Android", amRevmobInterstitialID}};
				unityAdsID = amUnityAdsID;
			} else {
				store = "google";
				moreFunURL = gpMoreFunURL;
				rateUsURL = gpRateUsURL +bundleIdentifier;
				admobBannerID = gpAdmobBannerID;
				admobInterstitialID = gpAdmobInterstitialID;
				leadboltAlertID = gpLeadboltAlertID;
				leadboltInterstitialID = gpLeadboltInterstitialID;
				leadboltAudioID = gpLeadboltAudioID;
				heyzapID = gpHeyzapID;
				chartboostID = gpChartboostID;
				chartboostSignature = gpChartboostSignature;
				adColonyAppID = gpAdColonyAppID;
				adColonyZoneID = gpAdColonyZoneID;
				revmobIds = new Dictionary<string, string>() {{"Android", gpRevmobInterstitialID}};
				unityAdsID = gpUnityAdsID;
			}
			
			if(admobBanner){	//initialize banenr if it is enabled
				initializeAdmobBanner();
			}
			
			//iterate through all ads. We initialize ads only when needed = lazy loading
			foreach( AdSequence adSequence in adSequences) {
				foreach (AdNetwork currNetwork in adSequence.adSequence) {
					initAdNetwork(currNetwork);
				}
				// Each failover is initialized too, so a network used only as a fallback is set up
				// before ShowFailover needs it.
				initAdNetwork(adSequence.failOver);
				initAdNetwork(adSequence.failOver2);
			}
			
			// Set last, so initialize repeats its one-time body if anything above throws.
			initialized = true;
		}
	}
	
	/// <summary>
	/// Dispatches to each network's setup method; EMPTY and the three LeadBolt kinds need none, and
	/// both Unity Ads kinds share one initializer.
	/// </summary>
	void initAdNetwork(AdNetwork adNetwork) {
		switch(adNetwork) {
			case AdNetwork.EMPTY:
			break;
			case AdNetwork.ADMOBINTERSTITIAL:
			initializeAdmobInterstitial();
			break;
			case AdNetwork.CHARTBOOST:
			initializeChartboost();
			break;
			case AdNetwork.LEADBOLTALERT: 
			//doesn't need initializaiton
			break;
			case AdNetwork.LEADBOLTINTERSTITIAL: 
			//doesn't need initializaiton
			break;
			case AdNetwork.LEADBOLTAUDIO: 
			//doesn't need initializaiton
			break;
			case AdNetwork.HEYZAP: 
			initializeHeyzap();
			break;
			case AdNetwork.REVMOB: 
			initializeRevmob();
			break;
			case AdNetwork.ADCOLONY: 
			initializeAdColony();
			break;
			case AdNetwork.UNITYADS:
			initializeUnityAds();
			break;
			case AdNetwork.UNITYREWARDEDAD:
			initializeUnityAds();
			break;
		} 
	}
	
	
	
	/// <summary>
	/// Show interstitial for particular sequence.
	/// </summary>
	/// <param name="sequenceId">Sequence identifier.</param>
	public void ShowSequence(int sequenceId) {
		// Only indices up to Length-1 are acted on; larger ones show no ad.
		if (adSequences.Length-1 >= sequenceId) {
			AdSequence adSequence = adSequences[sequenceId];
			// The network is read before Count advances, so the ad shown is the one at the old
			// position.
			AdNetwork currNetwork = adSequence.adSequence[adSequence.Count];
			
			// When skipFirst is set, the first call reads IsFirst as true and shows nothing; when
			// skipFirst is false, IsFirst is never read. With three networks, Count 0 and
			// skipFirst set: call one skips, call two shows index 0 and sets Count 1, and call
			// four shows index 2 and wraps Count to 0.
			if(!adSequence.skipFirst || !adSequence.IsFirst){
				adSequence.Count = (adSequence.Count + 1 ) % adSequence.adSequence.Length;
				Debug.Log(adSequence.Count);
				Debug.Log(currNetwork);
				var adShown = showAdNetwork(currNetwork);
				if (!adShown) {
					ShowFailover(currNetwork, 
					             adSequence.failOver, 
					             adSequence.failOver2);
				}
			}
		}
	}
	public bool showAdNetwork(AdNetwork currNetwork) {
		// Starts true, so EMPTY counts as shown and never triggers failover.
		bool adShown = true;
		switch(currNetwork) {
			case AdNetwork.EMPTY:
			break;
			case AdNetwork.ADMOBINTERSTITIAL:
			adShown = ShowAdmobInterstitial();
			break;
			case AdNetwork.CHARTBOOST:
			adShown = ShowChartboostInterstitial ();
			break;
			case AdNetwork.LEADBOLTALERT:
			adShown = ShowLeadBoltAlert ();
			break;
			case AdNetwork.LEADBOLTAUDIO:
			adShown = ShowLeadBoltAudio ();
			break;
			case AdNetwork.LEADBOLTINTERSTITIAL:
			adShown = ShowLeadBoltInterstitial ();
			break;
			case AdNetwork.HEYZAP:
			adShown = ShowHeyzapInterstitial();
			break;
			case AdNetwork.REVMOB:
			adShown = ShowRevMobInterstitial();
			break;
			case AdNetwork.ADCOLONY:
			adShown = ShowAdColonyInterstitial();
			break;
			case AdNetwork.UNITYADS:
			adShown = ShowUnityAds();
			break;
			case AdNetwork.UNITYREWARDEDAD:
			adShown = ShowUnityRewardedAd();
			break;
		} 
		return adShown;
	}
	
	#region Admob 
	/// <summary>
	/// Maps each BannerSize to the matching AdSize; all five values are covered and the request
	/// happens at most once.
	/// </summary>
	public void initializeAdmobBanner() {
		if (!initAdmobBanner) {
			switch(admobBannerSize) {
					case BannerSize.Banner: 
					adMob.RequestBanner(admobBannerID, AdSize.Banner, admobBannerPosition);
					break;
					case BannerSize.IABBanner: 
					adMob.RequestBanner(admobBannerID, AdSize.IABBanner, admobBannerPosition);
					break;
					case BannerSize.Leaderboard: 
					adMob.RequestBanner(admobBannerID, AdSize.Leaderboard, admobBannerPosition);
					break;
					case BannerSize.MediumRectangle: 
					adMob.RequestBanner(admobBannerID, AdSize.MediumRectangle, admobBannerPosition);
					break;
					case BannerSize.SmartBanner: 
					adMob.RequestBanner(admobBannerID, AdSize.SmartBanner, admobBannerPosition);
					break;
			}
			initAdmobBanner = true;
		}
	}
	
	void initializeAdmobInterstitial() {
		if (!initAdmobInterstitial) {
			adMob.RequestInterstitial(admobInterstitialID);
			initAdmobInterstitial = true;
		}
	}
	
	/// <summary>
	/// Requests a new interstitial after every attempt, which replaces the AdMob object and clears
	/// its shown flag, so a later call can show again once it has loaded.
	/// </summary>
	bool ShowAdmobInterstitial() {
		var ready = adMob.ShowInterstitial();
		adMob.RequestInterstitial(admobInterstitialID);
		return ready;
	}
	#endregion
	#region ChartBoost
		void initializeChartboost() {
			//if statemtn checks if chartboost has been already initialized by an app. We are preventing calling it twice
			if (!CBExternal.initialized) {
				CBExternal.init(chartboostID, chartboostSignature);
				// Starts caching the Default location right after init so a later hasInterstitial
				// check can succeed.
				CBExternal.cacheInterstitial(CBLocation.Default);
				
				Debug.Log("Chartboost initialized. key: " + chartboostID);
				
			}
			
		}


	bool ShowChartboostInterstitial() {
		var ready = true;
		initializeChartboost ();
		
		if (CBExternal.hasInterstitial(CBLocation.Default)) {
			CBExternal.showInterstitial(CBLocation.Default);
			Debug.Log("Chartboost show interstitial called.");
		}else{
			ready = false;
			// On a miss it starts caching for next time and reports false so failover runs.
			CBExternal.cacheInterstitial(CBLocation.Default);
			Debug.Log("Chartboost interstitial not cached.");
		}
		return ready;
	}

		#endregion	
		#region Heyzap	
		
		void initializeHeyzap() {
			if (!initHeyzap) {
				// Started once with the no-options flag; ShowHeyzapInterstitial also calls this,
				// so a Heyzap show starts the SDK if initialize did not.
				HeyzapAds.start(heyzapID, HeyzapAds.FLAG_NO_OPTIONS);
				initHeyzap = true;
			}	
		}
		
		bool ShowHeyzapInterstitial() {
			//First check it the interstitial is initiailized
			
			initializeHeyzap ();
			
			//Check to seee if any interstitial is available
			if (HZInterstitialAd.isAvailable("default")) {
				//if an interstitial is available, show it
				HZInterstitialAd.show("default");
			} else {
				return false;
			}

			return true;
		}
			
		#endregion
		#region Unity Ads
		/// <summary>
		/// Initializes only on supported platforms and only once, with precaching allowed; UNITYADS
		/// and UNITYREWARDEDAD share it.
		/// </summary>
		void initializeUnityAds() {
			if (Advertisement.isSupported && !Advertisement.isInitialized) {
				Advertisement.allowPrecache = true;
				Advertisement.Initialize(unityAdsID);
			}
		}
		
		bool ShowUnityAds() {
			var ready = true;
			initializeUnityAds();
			
			if (Advertisement.isSupported && Advertisement.isReady()) {
				// A null zone ID asks for the default zone, unlike the named zone used by the
				// rewarded variant.
				Advertisement.Show(null, null);
			} else {
				ready = false;
			}
			
			return ready;
		}

		bool ShowUnityRewardedAd() {
			var ready = true;
			initializeUnityAds();
			
			// Shows only when the rewardedVideoZone zone is ready; otherwise returns false for
			// failover.
			if (Advertisement.isSupported && Advertisement.isReady("rewardedVideoZone")) {
				Advertisement.Show("rewardedVideoZone", null);
			} else {
				ready = false;
			}
			
			return ready;
		}

	#endregion



	#region Revmob
	
	void initializeRevmob() {
		
		if (!initRevmob) {
			revmob = RevMob.Start(revmobIds, productName);
			initRevmob = true;
		}
	}
	
	/// <summary>
	/// Always reports true, so RevMob never triggers failover; RevMob is started here if initialize
	/// did not start it.
	/// </summary>
	bool ShowRevMobInterstitial() {
		
		initializeRevmob();
		revmob.ShowFullscreen();
		return true;
	}

	#endregion
	
	#region LeadBolt
	
	/// <summary>
	/// Each LeadBolt method sets the section ID, starts a load and reports true regardless of the
	/// result, so LeadBolt never triggers failover.
	/// </summary>
	bool ShowLeadBoltAlert() {
		AdController.initAdWithSectionId(leadboltAlertID, AdController.TYPE_DISPLAY);
		AdController.loadAd ();
		return true;
	}
	
	bool ShowLeadBoltInterstitial() {
		AdController.initAdWithSectionId(leadboltInterstitialID, AdController.TYPE_DISPLAY);
		AdController.loadAd ();
		return true;
	}
	
	bool ShowLeadBoltAudio() {
		AdController.initAdWithSectionId(leadboltAudioID, AdController.TYPE_AUDIO);
		AdController.loadAudioAd ();
		return true;
	}
	#endregion
	
	
	public void HideBanner() {
		if (adMob != null) {
			if (adMob.bannerView != null) {
				adMob.bannerView.Hide();
			}
		}
	}
	
	/// <summary>
	/// Acts only after a banner has been requested, which initialize does when admobBanner is set;
	/// HideBanner has the same condition.
	/// </summary>
	public void ShowBanner() {
		if (adMob != null) {
			if (adMob.bannerView != null) {
				initializeAdmobBanner();
				adMob.bannerView.Show();
			}
		}
	}
	
	#region AdColony 
	
	/// <summary>
	/// Not guarded, so every call re-registers the callback and reconfigures AdColony with client
	/// options version:&lt;bundleVersion&gt;,store:&lt;store&gt;.
	/// </summary>
	public void initializeAdColony() {
		AdColony.OnVideoFinished = OnAdColonyVideoFinished;
		AdColony.Configure ("version:" + bundleVersion + ",store:" + store, adColonyAppID, new String[] {adColonyZoneID});
		Debug.Log("AdColony Configured");
	}
	
	bool ShowAdColonyInterstitial() {
		
		if(AdColony.IsVideoAvailable(adColonyZoneID)) {
			Debug.Log("Play AdColony Video");
			AdColony.ShowVideoAd(adColonyZoneID);
		} else {
			// A missing video reconfigures AdColony before reporting false for failover.
			initializeAdColony();
			Debug.Log("AdColony: Video Not Available");
			return false;
		}
		return true;
	}
	/// <summary>
	/// Only logs; the flag saying whether the ad was shown is ignored.
	/// </summary>
	void OnAdColonyVideoFinished (bool ad_was_shown) {
		Debug.Log("AdColony: On Video Finished");
	}
	#endregion

	//currnet ad network did not show an add. Check with other ad network to see if one which we can show an ad
	private void ShowFailover(AdNetwork current, AdNetwork failOver, AdNetwork failOver2) 
	{
		var failOverResult = false;
	
		
		// failOver is skipped when it equals the failing network. failOver2 runs only when it
		// differs from failOver and failOver did not succeed. With current ADMOBINTERSTITIAL,
		// failOver ADMOBINTERSTITIAL and failOver2 CHARTBOOST, Chartboost is tried; an EMPTY
		// failOver counts as success and blocks failOver2.
		if (current != failOver) {
			failOverResult = showAdNetwork(failOver);
		} 
		Debug.Log("fail over result " + failOverResult);
		if ((failOver != failOver2) && (!failOverResult)) {
			showAdNetwork(failOver2);
		}
	}
	
}
