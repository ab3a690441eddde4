// The build's scene list, built in code as the editor's inspector wires it (art left out):
// 0 "Splash", 1 "MainMenu", 2 "LoadingScene" (the gameplay scene).
using GoogleMobileAds.Api;
using UnitySampleAssets.Cameras;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs inside Engine.Load, after the objects not kept are destroyed and while
/// Awake is held back, so fields set after AddComponent are all in place when the scene wakes at
/// the end of the load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order of these Add calls gives each scene its build index, so Engine.Load(0) in
	/// Player.Start builds Splash, and LoadLevel by name takes the first entry whose name matches.
	/// </summary>
	public static void Register () {
		Engine.scenes.Add (new ("Splash", () => Obj ("Splash").AddComponent<SplashScreen> ()));
		Engine.scenes.Add (new ("MainMenu", MainMenu));
		Engine.scenes.Add (new ("LoadingScene", LoadingScene));
	}

	/// <summary>
	/// Objects start active, so active true changes nothing here; false keeps the object and every
	/// child made under it out of activeInHierarchy, which hides them from GameObject.Find,
	/// FindObjectsOfType and the frame loop until SetActive(true) wakes them.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// A one-second clip: after AudioSource.Play, isPlaying stays true for 1 s of real time, which
	/// is 20 frames of 0.05 s.
	/// </summary>
	static AudioClip Clip (string name) { return new AudioClip { name = name, length = 1 }; }

	/// <summary>
	/// The call sites read as skipFirst, the two fail-over networks, then the networks in turn; the
	/// first entry in MainMenu thus falls over to the AdMob interstitial and Unity Ads and runs
	/// Chartboost, then Heyzap.
	/// </summary>
	static AdSequence Sequence (bool skipFirst, AdNetwork failOver, AdNetwork failOver2, params AdNetwork[] networks) {
		return new AdSequence { adSequence = networks, skipFirst = skipFirst, failOver = failOver, failOver2 = failOver2 };
	}

	static void MainMenu () {
		var manager = Obj ("AdManager");
		var ads = manager.AddComponent<BelleNor> ();
		ads.googleAnalytics = manager.AddComponent<GoogleAnalyticsV3> ();
		ads.adSequences = new[] {
			Sequence (true, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.UNITYADS, AdNetwork.CHARTBOOST, AdNetwork.HEYZAP),
			Sequence (false, AdNetwork.ADCOLONY, AdNetwork.REVMOB, AdNetwork.UNITYREWARDEDAD, AdNetwork.CHARTBOOST, AdNetwork.LEADBOLTINTERSTITIAL),
			Sequence (false, AdNetwork.CHARTBOOST, AdNetwork.UNITYADS, AdNetwork.ADMOBINTERSTITIAL, AdNetwork.HEYZAP, AdNetwork.ADCOLONY)
		};
		ads.admobBanner = true;
		ads.admobBannerPosition = AdPosition.Bottom;
		ads.productName = "Bridge Game";
		ads.bundleIdentifier = "com.example.bridgegame";
		ads.bundleVersion = "1.0";
		ads.androidStore = AndroidStore.Google;
		ads.gpMoreFunURL = "https://play.google.com/store/apps/developer?id=Example";
		ads.gpAdmobBannerID = "ca-app-pub-0000000000000000/1000000001";
		ads.gpAdmobInterstitialID = "ca-app-pub-0000000000000000/1000000002";
		ads.gpLeadboltInterstitialID = "lb-000002";
		ads.gpRevmobInterstitialID = "rm-000001";
		// No Heyzap id: that network is not set up for this build, so its turns fall over.
		ads.gpChartboostID = "cb-000001";
		ads.gpChartboostSignature = "cb-signature-000001";
		ads.gpAdColonyAppID = "app-000001";
		ads.gpAdColonyZoneID = "zone-000001";
		ads.gpUnityAdsID = "1000001";
		ads.gPAnalyticsTrackingCode = "UA-00000000-1";

		var canvas = Obj ("Canvas");
		var menu = canvas.AddComponent<CanvasMenu> ();
		menu.mainMenu = Obj ("MainPanel", canvas);
		menu.levelSelect = Obj ("LevelSelect", canvas);
		menu.help = Obj ("Help", canvas);
		menu.exitDial = Obj ("ExitDialog", canvas);
		menu.rateUsDial = Obj ("RateUsDialog", canvas);
		menu.pleaseWait = Obj ("PleaseWait", canvas);
		menu.crossPromoLevel = Obj ("CrossPromo", canvas).AddComponent<Animator> ();
	}

	static void LoadingScene () {
		var ui = Obj ("HUD");
		var game = Obj ("GameManager").AddComponent<GameManager> ();
		game.pauseDial = Obj ("PauseDialog", ui);
		game.gameoverDial = Obj ("GameOverDialog", ui);
		game.levelcompleteDial = Obj ("LevelCompleteDialog", ui);
		game.btnNext = Obj ("btnNext", game.levelcompleteDial);
		game.fuel = Obj ("FuelBar", ui).AddComponent<Image> ();
		game.pleaseWait = Obj ("PleaseWait", ui);
		// No field refers to this button; it can still be reached by name, for instance by
		// Player's click command, which uses GameObject.Find.
		Obj ("btnPaused", ui);

		var story = Obj ("StoryManager").AddComponent<StoryManager> ();
		story.dialStory = Obj ("StoryDialog", ui);
		story.txtStory = Obj ("StoryText", story.dialStory).AddComponent<Text> ();

		var levels = Obj ("LevelManager").AddComponent<LevelManager> ();
		levels.respawnPlayer = true;
		levels.Levels = new GameObject[12];
		levels.playerVehicles = new GameObject[12];
		levels.playerSpawns = new GameObject[12];
		for (int n = 1; n <= 12; n++) {
			// Levels and vehicles are built inactive, so their scripts, and the spawns parented
			// under each level, stay asleep until SetActive(true) is called on them.
			var level = levels.Levels[n - 1] = Obj ("Level" + n, null, false);
			var vehicle = levels.playerVehicles[n - 1] = Obj ("Vehicle" + n, null, false);
			vehicle.AddComponent<BoxCollider> ();
			levels.playerSpawns[n - 1] = Obj ("Spawn" + n, level);
			// Spawns lie 100 units apart on x, so level 3 spawns at (300, 0, 10); the rotation (0,
			// 0.7071, 0, 0.7071) is a quarter turn, 90 degrees, about the y axis.
			levels.playerSpawns[n - 1].transform.position = new Vector3 (100 * n, 0, 10);
			levels.playerSpawns[n - 1].transform.rotation = new Quaternion (0, 0.7071f, 0, 0.7071f);
			// Levels 1, 5 and 9 build the bridge; the three after each finish its road.
			if (n % 4 == 1) BridgeLevel (level, n);
			else RoadLevel (level, vehicle, n);
		}
		levels.mainCamera = Camera ("MainCamera");
		levels.mainCamera.gameObject.AddComponent<AutoCam> ();
		levels.bridgeCamera1 = Camera ("BridgeCamera1");
		levels.bridgeCamera2 = Camera ("BridgeCamera2");
		levels.bridgeCamera3 = Camera ("BridgeCamera3");
		var crane = Obj ("CraneA");
		levels.ropeA = crane.AddComponent<QuickRope2> ();
		levels.craneA = crane.AddComponent<CraneControl_QR2> ();
		crane = Obj ("CraneB");
		levels.ropeB = crane.AddComponent<QuickRope2> ();
		levels.craneB = crane.AddComponent<CraneControl_QR2> ();
		crane = Obj ("CraneC");
		levels.ropeC = crane.AddComponent<QuickRope2> ();
		levels.craneC = crane.AddComponent<CraneControl_QR2> ();
		levels.disjointButton = Obj ("btnDisjoint", ui);
		levels.trailerButton = Obj ("btnTrailer", ui);
		Obj ("_target").transform.position = new Vector3 (3, 2, 1);

		Tractor (ui);
	}

	static Camera Camera (string name) {
		var g = Obj (name);
		g.AddComponent<AudioListener> ();
		return g.AddComponent<Camera> ();
	}

	// Two parts, each with its "Bridge" spot, and the mission that counts them.
	static void BridgeLevel (GameObject level, int n) {
		Obj ("Mission" + n, level).AddComponent<MissionAI> ();
		for (int k = 1; k <= 2; k++) {
			var part = Obj ("BridgePart" + n + "_" + k, level);
			// The enabled collider lets Player's enter, stay and exit commands reach this part,
			// since Player.Trigger refuses objects without an enabled collider on both sides.
			part.AddComponent<BoxCollider> ().isTrigger = true;
			var bridge = part.AddComponent<BridgeAI> ();
			bridge.clipConnected = Clip ("connected");
			bridge.clipDisconnected = Clip ("placed");
			// The placed bridge starts inactive; each name carries level and part, as in
			// PlacedBridge5_2 for the second part of level 5.
			bridge.childBridge = Obj ("PlacedBridge" + n + "_" + k, level, false);
			Obj ("BridgeSpot" + n + "_" + k, level, true, "Bridge").AddComponent<BoxCollider> ().isTrigger = true;
		}
	}

	// Three road parts; the truck's asphalt levels (2, 6, 10) start with the pouring animation.
	static void RoadLevel (GameObject level, GameObject vehicle, int n) {
		// The road script goes on the vehicle, not on the level, so each of the nine road levels
		// gives its own vehicle one.
		var road = vehicle.AddComponent<TriggerWithFieldObjects> ();
		// The target material follows n % 4: 2 gives Asphalt, 3 Compacted and 0 RoadLines, so
		// level 7 gets Compacted and level 8 RoadLines.
		road.changedMaterial = new Material { name = n % 4 == 2 ? "Asphalt" : n % 4 == 3 ? "Compacted" : "RoadLines" };
		for (int k = 1; k <= 3; k++) {
			var part = Obj ("RoadPart" + n + "_" + k, level, true, "road_stones");
			part.AddComponent<BoxCollider> ().isTrigger = true;
			part.AddComponent<Renderer> ().material = new Material { name = "Gravel" };
			// Only the first part of an asphalt level gets the moving texture, and it starts
			// disabled: the frame loop neither starts nor updates a disabled script, so the
			// texture stays still until the script is enabled.
			if (k == 1 && n % 4 == 2) {
				road.flagSpecialAnim = true;
				road.animator = vehicle.AddComponent<Animator> ();
				road.clipName = "PourAsphalt";
				road.moveUV = part.AddComponent<MoveTextureUV> ();
				road.moveUV.enabled = false;
			}
		}
	}

	// The tractor arrives with the digger, to be left on its drop spot; the other tools lie on the field.
	static void Tractor (GameObject ui) {
		var tractor = Obj ("Tractor");
		tractor.AddComponent<BoxCollider> ();
		tractor.AddComponent<AudioSource> ();
		var tools = tractor.AddComponent<AttachedDttached> ();
		tools.chkDttached = true;
		tools.attachSound = Clip ("attach");
		tools.detachSound = Clip ("detach");
		tools.attachedDttached = Obj ("btnAttach", ui).AddComponent<Button> ();
		tools.activator = Obj ("ActivateToggle", ui).AddComponent<Toggle> ();
		tools.fieldComplete = Obj ("FieldComplete", ui);
		tools.activateAnim = Obj ("ToolAnimator", tractor).AddComponent<Animator> ();
		// The digger starts attached: DiggerAttached is an active child of the tractor and
		// DiggerDttached an inactive root object, while the Digger that Tool makes is held by no
		// field and is reachable by its name or its Digger tag.
		tools.diggerAttached = Obj ("DiggerAttached", tractor);
		tools.diggerDttached = Obj ("DiggerDttached", null, false);
		Tool ("Digger");
		// Each of the other four tools starts the other way round: its attached copy is an
		// inactive child of the tractor and its field copy an active Tool object.
		tools.plowAttached = Obj ("PlowAttached", tractor, false);
		tools.plowDttached = Tool ("Plow");
		tools.seedingAttached = Obj ("SeederAttached", tractor, false);
		tools.seedingDttached = Tool ("Seeder");
		tools.waterAttached = Obj ("WaterAttached", tractor, false);
		tools.waterDttached = Tool ("Water");
		tools.harvestorAttached = Obj ("HarvestorAttached", tractor, false);
		tools.harvestorDttached = Tool ("Harvestor");
		tools.lvl1Particles = Obj ("Lvl1Particles", tractor, false);
		tools.lvl2Particles = Obj ("Lvl2Particles", tractor, false);
		tools.lvl3Particles = Obj ("Lvl3Particles", tractor, false);
		tools.lvl4water = Obj ("Lvl4Water", tractor, false);
		tools.lvl5Particles = Obj ("Lvl5Particles", tractor, false);
		Obj ("StartAndEnd").AddComponent<BoxCollider> ();
	}

	/// <summary>
	/// Name and tag are the same, as in Plow; each tool lies active on the field with a trigger
	/// collider.
	/// </summary>
	static GameObject Tool (string tag) {
		var tool = Obj (tag, null, true, tag);
		tool.AddComponent<BoxCollider> ().isTrigger = true;
		return tool;
	}
}
