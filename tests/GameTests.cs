/*
 * Plays the example through Play's command lines (clicks, key presses, waits, trigger stays and
 * entries, toggles) and checks the scene, the active objects, the saved preferences and the
 * printed log. MenuTests covers the main menu, its dialogs, the store links, level choice and
 * saved progress. One of its tests runs the assembly that holds Player as a separate process to
 * prove that PlayerPrefs reach the file. GameplayTests covers each level's setup, the fuel and
 * health ticks, the pause and level-complete freezes, and the bridge, road and tool goals. Waits
 * are split just around a deadline, such as 1.9 then 0.2 seconds, so a test sees the state both
 * before and after a timer fires.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Play
{
	[Fact]
	public void SplashGoesStraightToTheMenu () {
		// The Play constructor has already started the example, so the splash has handed over
		// before any test body runs.
		Assert.Equal ("MainMenu", Engine.scene);
		Assert.True (Shown ("MainPanel"));
	}

	[Fact]
	public void MenuOpensWithTimeAndSoundRunningAndTheVisitCounted () {
		Run ("click Canvas _levelSelect 3", "click GameManager Paused", "click GameManager btnMenu");
		Assert.Equal ("MainMenu", Engine.scene);
		// Pausing set the time scale to zero and paused audio, so going back to the menu must
		// restore both.
		Assert.Equal (1f, Time.timeScale);
		Assert.False (AudioListener.pause);
		Assert.True (Shown ("MainPanel"));
		Assert.DoesNotContain (new[] { "LevelSelect", "Help", "ExitDialog", "RateUsDialog", "PleaseWait" }, Shown);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// RateUs counts menu visits: 1 from the constructor's start plus 1 for this return gives
		// 2, and each visit logs its own screen line.
		Assert.Equal (2, Preferences.Instance.RateUs);
		Assert.Equal (2, Lines ("screen Main Menu").Length);
		Assert.EndsWith ("AdMob: banner shown", Said.Trim ());
		// The fuel tick stops at game over, so it asks for no more ads.
		var said = Said.Length;
		Run ("wait 3");
		Assert.Equal (said, Said.Length);
	}

	[Fact]
	public void EveryEighthVisitOpensRateUsAndLaterClosesIt () {
		// Starting from 6, the next start makes 7 and shows no dialog; the one after reaches 8 and
		// opens it.
		Preferences.Instance.RateUs = 6;
		Player.Start ();
		Assert.False (Shown ("RateUsDialog"));
		Player.Start ();
		Assert.True (Shown ("RateUsDialog"));
		Run ("click Canvas Later");
		Assert.False (Shown ("RateUsDialog"));
	}

	[Fact]
	public void MenuButtonsAndTheBackKeyOpenAndCloseTheirPanels () {
		Run ("click Canvas Play");
		Assert.True (Shown ("LevelSelect"));
		Run ("click Canvas btnBackToMenu");
		Assert.False (Shown ("LevelSelect"));
		Assert.True (Shown ("MainPanel"));
		Run ("click Canvas Help");
		Assert.True (Shown ("Help"));
		Run ("click Canvas CloseHelp");
		Assert.False (Shown ("Help"));
		Run ("click Canvas Exit");
		Assert.True (Shown ("ExitDialog"));
		Run ("click Canvas NoExit");
		Assert.False (Shown ("ExitDialog"));
		// Escape on the main panel opens the same exit dialog that the Exit button opens.
		Run ("key Escape");
		Assert.True (Shown ("ExitDialog"));
		Run ("click Canvas YesExit");
		// YesExit quits, which the engine records in its quit flag.
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MoreFunRateAndMoreGamesOpenTheStoreAddresses () {
		// The menu's MoreFun and the in-game moreGames open the same developer page, and Rate
		// opens the app's own page in between.
		Run ("click Canvas MoreFun", "click Canvas Rate", "click Canvas _levelSelect 2", "click GameManager moreGames");
		Assert.Equal (new[] {
			"OpenURL https://play.google.com/store/apps/developer?id=Example",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.bridgegame",
			"OpenURL https://play.google.com/store/apps/developer?id=Example" }, Lines ("OpenURL"));
	}

	[Fact]
	public void LevelSelectSavesTheLevelAndLoadsTheGameplayScene () {
		Run ("click Canvas _levelSelect 5");
		// The chosen level is saved before loading, and the loading scene already shows Level5.
		Assert.Equal (5, Preferences.Instance.Level);
		Assert.Equal ("LoadingScene", Engine.scene);
		Assert.True (Shown ("Level5"));
	}

	[Fact]
	public void ProgressSurvivesARestartAndResetClearsIt () {
		// These values differ from the reset defaults, so the second process can only see them if
		// they were written to the prefs file.
		Preferences.Instance.RateUs = 7;
		Preferences.Instance.Level = 7;
		Preferences.Instance.Steering = 33;
		// The copied prefs file sits in a new temp folder that serves as the child process's
		// working directory, so the child reads and writes its own PlayerPrefs.txt.
		var dir = Directory.CreateTempSubdirectory ().FullName;
		File.Copy (PlayerPrefs.path, Path.Combine (dir, "PlayerPrefs.txt"));
		var start = new ProcessStartInfo ("dotnet", typeof (Player).Assembly.Location) { WorkingDirectory = dir, RedirectStandardInput = true, RedirectStandardOutput = true };
		using (var example = Process.Start (start)) {
			// The child gets one show command and then end of input. Its start takes RateUs from 7
			// to 8, so its output must list RateUsDialog.
			example.StandardInput.WriteLine ("show");
			example.StandardInput.Close ();
			Assert.Contains ("RateUsDialog", example.StandardOutput.ReadToEnd ());
			example.WaitForExit ();
		}
		var saved = File.ReadAllLines (Path.Combine (dir, "PlayerPrefs.txt"));
		// rateUs rose to 8 in the child and was saved, while level and steering came through
		// unchanged; any other lines in the file are ignored.
		Assert.Subset (saved.ToHashSet (), new[] { "rateUs=8", "level=7", "steering=33" }.ToHashSet ());
		Directory.Delete (dir, true);

		// Reset returns each field to its default: level 1, RateUs 0, engine 60, steering 20,
		// brake 40, fuel 90, control 1.
		Preferences.Instance.Reset ();
		Assert.Equal ((1, 0, 60f, 20f, 40f, 90f, 1), (Preferences.Instance.Level, Preferences.Instance.RateUs,
			Preferences.Instance.Engine, Preferences.Instance.Steering, Preferences.Instance.Brake, Preferences.Instance.Fuel, Preferences.Instance.Control));
	}
}

public class GameplayTests : Play
{
	[Fact]
	public void StoryShowsTheLevelsHintUntilClosed () {
		// Level 7's story text opens with its hint, and storyExit closes the dialog.
		Run ("click Canvas _levelSelect 7");
		Assert.StartsWith ("Drive compactor", Get<Text> ("StoryText").text);
		Run ("click StoryManager storyExit");
		Assert.False (Shown ("StoryDialog"));
	}

	[Theory]
	[InlineData (1, "BridgeCamera1", "CraneA")]
	[InlineData (5, "BridgeCamera2", "CraneB")]
	[InlineData (9, "BridgeCamera3", "CraneC")]
	[InlineData (3, "MainCamera", null)]
	public void LevelSetsUpItsVehicleCameraAndCranes (int level, string camera, string crane) {
		Run ("click Canvas _levelSelect " + level);
		// Exactly one of Level1 to Level12 is active, and it is the chosen one.
		Assert.Equal (new[] { "Level" + level }, Enumerable.Range (1, 12).Select (n => "Level" + n).Where (Shown));
		Assert.Equal (Find ("Spawn" + level).transform.position, Find ("Vehicle" + level).transform.position);
		// The single enabled camera and the single enabled audio listener must sit on the same
		// object.
		Assert.Equal (camera, Assert.Single (Object.FindObjectsOfType (typeof (Camera)).Cast<Camera> (), c => c.enabled).gameObject.name);
		Assert.Equal (camera, Assert.Single (Object.FindObjectsOfType (typeof (AudioListener)).Cast<AudioListener> (), l => l.enabled).gameObject.name);
		// The two crane buttons show only on crane levels.
		Assert.Equal (crane != null, Shown ("btnDisjoint") && Shown ("btnTrailer"));
		// Without a crane, the main camera starts at the _target position.
		if (crane == null) Assert.Equal (Find ("_target").transform.position, Find ("MainCamera").transform.position);
		Run ("wait 1.9");
		// Every rope still has physics at 1.9 seconds. By 2.1 seconds only the level's own crane
		// keeps physics and control.
		Assert.All (Object.FindObjectsOfType (typeof (QuickRope2)).Cast<QuickRope2> (), r => Assert.True (r.enablePhysics));
		Run ("wait 0.2");
		foreach (var name in new[] { "CraneA", "CraneB", "CraneC" }) {
			Assert.Equal (name == crane, Get<QuickRope2> (name).enablePhysics);
			Assert.Equal (name == crane, Get<CraneControl_QR2> (name).enable);
		}
	}

	[Fact]
	public void TestLevelPlaysTestLevelNum () {
		// Scene 2 is loaded directly with no level select. The test fields are set after the first
		// frame, and the second frame then shows Level9, saves 9 and enables BridgeCamera3.
		Application.LoadLevel (2);
		Engine.Frame ();
		var levels = Object.FindObjectOfType<LevelManager> ();
		levels.testLevel = true;
		levels.testLevelNum = 9;
		Engine.Frame ();
		Assert.True (Shown ("Level9"));
		Assert.Equal (9, Preferences.Instance.Level);
		Assert.True (Get<Camera> ("BridgeCamera3").enabled);
	}

	[Fact]
	public void FuelDropsEachSecondAndRunningOutEndsTheGame () {
		Run ("click Canvas _levelSelect 3", "wait 1.9");
		// The bar is still full at 1.9 seconds. The first tick at two seconds takes 1/600 off, and
		// the drops come one a second.
		Assert.Equal (1f, Get<Image> ("FuelBar").fillAmount);
		Run ("wait 0.2");
		Assert.Equal (1 - 1 / 600f, Get<Image> ("FuelBar").fillAmount, 4);
		// The waits total 601.8 seconds without a game over and 602 seconds with one, once the bar
		// has run dry.
		Run ("wait 599.7");
		Assert.False (Shown ("GameOverDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameOverDialog"));
		// Game over pauses audio and prints the banner last.
		Assert.True (AudioListener.pause);
		Assert.EndsWith ("AdMob: banner shown", Said.Trim ());
		// The fuel tick stops at game over, so it asks for no more ads.
		var said = Said.Length;
		Run ("wait 3");
		Assert.Equal (said, Said.Length);
	}

	[Fact]
	public void HealthAtZeroEndsTheGameOnTheNextTick () {
		Run ("click Canvas _levelSelect 3");
		Object.FindObjectOfType<GameManager> ().Health = 0;
		Run ("wait 1.9");
		Assert.False (Shown ("GameOverDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameOverDialog"));
	}

	[Fact]
	public void PauseFreezesTheGameAndContinueResumesIt () {
		Run ("click Canvas _levelSelect 3", "wait 3", "click GameManager Paused");
		Assert.True (Shown ("PauseDialog"));
		Assert.True (AudioListener.pause);
		Assert.Equal (0f, Time.timeScale);
		var fuel = Get<Image> ("FuelBar").fillAmount;
		// The time scale is zero, so five seconds of waiting leave the fuel unchanged.
		Run ("wait 5");
		Assert.Equal (fuel, Get<Image> ("FuelBar").fillAmount);
		Run ("click GameManager Continue");
		Assert.False (Shown ("PauseDialog"));
		Assert.False (AudioListener.pause);
		Assert.Equal (1f, Time.timeScale);
		// Continue hides the banner that the pause showed, and fuel drops again afterwards.
		Assert.EndsWith ("AdMob: banner hidden", Said.Trim ());
		Run ("wait 2");
		Assert.True (Get<Image> ("FuelBar").fillAmount < fuel);

		// Continue in the same frame cancels the freeze that Paused left pending.
		var game = Object.FindObjectOfType<GameManager> ();
		game.Paused ();
		game.Continue ();
		Engine.Frame ();
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteFreezesThenNextRetryAndMenuMoveOn () {
		// The dialog shows at once, but the time scale reads zero only after a short wait.
		Run ("click Canvas _levelSelect 4", "click GameManager LevelCompleteFun");
		Assert.True (Shown ("LevelCompleteDialog"));
		Assert.True (Shown ("btnNext"));
		Assert.False (Shown ("btnPaused"));
		Run ("wait 0.1");
		Assert.Equal (0f, Time.timeScale);
		// Next saves level 5, loads it and restores the time scale.
		Run ("click GameManager btnNextLevel");
		Assert.Equal (5, Preferences.Instance.Level);
		Assert.True (Shown ("Level5"));
		Assert.Equal (1f, Time.timeScale);
		// Retry reloads the same level, 5.
		Run ("click GameManager btnRetry");
		Assert.True (Shown ("Level5"));
		Run ("click GameManager btnMenu");
		Assert.Equal ("MainMenu", Engine.scene);
	}

	[Fact]
	public void LastLevelHidesNextAndNextStaysOnIt () {
		// Level 12 is the last of the twelve, so Next is hidden and its handler keeps level 12.
		Run ("click Canvas _levelSelect 12", "click GameManager LevelCompleteFun");
		Assert.False (Shown ("btnNext"));
		Run ("click GameManager btnNextLevel");
		Assert.Equal (12, Preferences.Instance.Level);
		Assert.True (Shown ("Level12"));
	}

	[Fact]
	public void LetGoBridgePartsArePlacedOnceAndTheLastCompletesTheLevel () {
		Run ("click Canvas _levelSelect 1", "stay BridgePart1_1 BridgeSpot1_1");
		// While the part is still hooked, a stay on the spot leaves the spot showing.
		Assert.True (Shown ("BridgeSpot1_1"));
		// After disconnecting, a stay against another part places nothing.
		Run ("click BridgePart1_1 bridgeDisconnected", "stay BridgePart1_1 BridgePart1_2");
		Assert.False (Shown ("PlacedBridge1_1"));
		// The stay on 1_1 places the part: that spot hides and the placed bridge shows. The same
		// part's later stay on 1_2 does not place again, so spot 1_2 stays.
		Run ("stay BridgePart1_1 BridgeSpot1_1", "stay BridgePart1_1 BridgeSpot1_2");
		Assert.False (Shown ("BridgeSpot1_1"));
		Assert.True (Shown ("PlacedBridge1_1"));
		Assert.True (Shown ("BridgeSpot1_2"));
		// The last part placed at 1_2 completes the level about two seconds later: not at 1.9, but
		// by 2.1.
		Run ("click BridgePart1_2 bridgeDisconnected", "stay BridgePart1_2 BridgeSpot1_2", "wait 1.9");
		Assert.False (Shown ("LevelCompleteDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("LevelCompleteDialog"));
	}

	[Fact]
	public void RoadPartsChangeOnceAndTheLastCompletesTheLevel () {
		Run ("click Canvas _levelSelect 3", "enter Vehicle3 RoadPart3_1");
		// Entering a road part swaps its material to Compacted.
		Assert.Equal ("Compacted", Get<Renderer> ("RoadPart3_1").material.name);
		// Entering the same part again, or entering the Tractor, leaves two parts remaining.
		Run ("enter Vehicle3 RoadPart3_1", "enter Vehicle3 Tractor");
		Assert.Equal (2, Object.FindObjectOfType<TriggerWithFieldObjects> ().remainParts);
		// The last two parts bring the count down, and the dialog comes about three seconds later:
		// not at 2.9, but by 3.1.
		Run ("enter Vehicle3 RoadPart3_2", "enter Vehicle3 RoadPart3_3", "wait 2.9");
		Assert.False (Shown ("LevelCompleteDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("LevelCompleteDialog"));
	}

	[Fact]
	public void AsphaltStartAnimatesThenChangesAndMovesTheFirstPart () {
		Run ("click Canvas _levelSelect 2", "enter Vehicle2 RoadPart2_1");
		// The first part starts the pour animation, and its material stays Gravel until about four
		// seconds.
		Assert.Equal ("PourAsphalt", Get<Animator> ("Vehicle2").state);
		Run ("wait 3.9");
		Assert.Equal ("Gravel", Get<Renderer> ("RoadPart2_1").material.name);
		Run ("wait 0.2");
		Assert.Equal ("Asphalt", Get<Renderer> ("RoadPart2_1").material.name);
		// The first part's texture offset keeps rising over the next second.
		var offset = Get<Renderer> ("RoadPart2_1").material.mainTextureOffset.y;
		Run ("wait 1", "enter Vehicle2 RoadPart2_2");
		Assert.True (Get<Renderer> ("RoadPart2_1").material.mainTextureOffset.y > offset);
		// A later part changes to Asphalt at once on entry, without the delay.
		Assert.Equal ("Asphalt", Get<Renderer> ("RoadPart2_2").material.name);
	}

	[Fact]
	public void ToolsAttachRunAndDetach () {
		Run ("click Canvas _levelSelect 3", "enter Tractor StartAndEnd");
		// StartAndEnd offers no attach button, and entering Digger shows one.
		Assert.False (Shown ("btnAttach"));
		Run ("enter Tractor Digger");
		Assert.True (Shown ("btnAttach"));
		// Attaching the digger hides DiggerAttached, shows DiggerDttached and marks the level
		// completed.
		Run ("click Tractor Attached");
		Assert.False (Shown ("DiggerAttached"));
		Assert.True (Shown ("DiggerDttached"));
		Assert.True (Object.FindObjectOfType<AttachedDttached> ().isLevelCompleted);
		// Leaving the tool's trigger hides the button again.
		Run ("exit Tractor Digger");
		Assert.False (Shown ("btnAttach"));

		// Once attached, the plow's loose object and the button are gone, the toggle shows,
		// StartAndEnd's collider becomes a trigger and the animator starts idle.
		Run ("enter Tractor Plow", "click Tractor Attached");
		Assert.True (Shown ("PlowAttached"));
		Assert.False (Shown ("Plow"));
		Assert.False (Shown ("btnAttach"));
		Assert.True (Shown ("ActivateToggle"));
		Assert.True (Get<BoxCollider> ("StartAndEnd").isTrigger);
		Assert.Equal ("PlowIdle 0", Get<Animator> ("ToolAnimator").state);
		// The toggle switches the animator between the run and idle states, and shows or hides the
		// particles with it.
		Run ("toggle ActivateToggle on");
		Assert.Equal ("PlowAnim", Get<Animator> ("ToolAnimator").state);
		Assert.True (Shown ("Lvl2Particles"));
		Run ("toggle ActivateToggle off");
		Assert.Equal ("PlowIdle 0", Get<Animator> ("ToolAnimator").state);
		Assert.False (Shown ("Lvl2Particles"));

		// The digger and the water tool go back to idle when switched off.
		Run ("enter Tractor Digger", "click Tractor Attached", "toggle ActivateToggle on", "toggle ActivateToggle off");
		Assert.Equal ("DiggerIdle", Get<Animator> ("ToolAnimator").state);
		Run ("enter Tractor Water", "click Tractor Attached", "toggle ActivateToggle on", "toggle ActivateToggle off");
		Assert.Equal ("WaterIdle", Get<Animator> ("ToolAnimator").state);
	}
}
