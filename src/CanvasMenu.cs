/*
 * Drives the main menu scene. Start puts every panel in its opening state, and the public button
 * handlers show or hide the level select, help, exit and rate panels. Picking a level stores it in
 * Preferences.Level, which persists across the load of scene index 2.
 */
using UnityEngine;

public class CanvasMenu : MonoBehaviour {
	public GameObject mainMenu;
	public GameObject levelSelect;
	public GameObject help;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject pleaseWait;
	public Animator crossPromoLevel;
	public static bool testAd = false;

	void Start () {
		// Time scale and audio pause are global, and GameManager leaves them at 0 and paused
		// behind its dialogs, so they are reset here.
		Time.timeScale = 1;
		AudioListener.pause = false;
		help.SetActive(false);
		mainMenu.SetActive(true);
		levelSelect.SetActive(false);
		rateUsDial.SetActive(false);
		exitDial.SetActive(false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		pleaseWait.SetActive(false);
		// The setter saves the count at once. Counting from the stored default of 0, the rate
		// dialog opens on the 8th, 16th, 24th visit and so on.
		Preferences.Instance.RateUs++;
		if(Preferences.Instance.RateUs % 8 == 0) {
			rateUsDial.SetActive(true);
		}
		BelleNor.Instance.ShowSequence (0);
		BelleNor.Instance.LogScreen ("Main Menu");
		BelleNor.Instance.ShowBanner ();
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			exitDial.SetActive(true);
		}
	}
	public void btnBackToMenu () {
		levelSelect.SetActive(false);
		mainMenu.SetActive(true);
	}
	public void Play () {
		levelSelect.SetActive(true);
	}
	public void Help () {
		help.SetActive(true);
	}
	public void CloseHelp () {
		help.SetActive(false);
	}
	public void MoreFun () {
		Application.OpenURL (BelleNor.Instance.MoreFunURL ());
	}
	public void Rate () {
		Application.OpenURL (BelleNor.Instance.RateUsURL ());
	}
	public void Exit () {
		exitDial.SetActive(true);
	}
	public void YesExit () {
		Application.Quit();
	}
	public void NoExit () {
		exitDial.SetActive(false);
	}
	public void Later () {
		rateUsDial.SetActive(false);
	}
	public void _levelSelect (int level) {
		pleaseWait.SetActive(true);
		Preferences.Instance.Level = level;
		Application.LoadLevel (2);
	}
}
