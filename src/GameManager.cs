/*
 * Runs one level's session. A repeating one-second timer drains the fuel bar and ends the game
 * when fuel or Health runs out. The pause, continue, level-complete and navigation handlers show
 * dialogs, freeze or restore time and load other scenes. Freezing goes through the setTimeScale
 * coroutine, and Continue relies on StopAllCoroutines to cancel a freeze that is still waiting.
 * Level numbers are capped at 12 and kept in Preferences.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {
	public GameObject btnNext;
	public GameObject pauseDial;
	public GameObject gameoverDial;
	public GameObject levelcompleteDial;
	public Image fuel;
	public GameObject pleaseWait;	
	public int Health = 100;
	private float factor, fuelValue=600;

	void Awake () {
		BelleNor.Instance.HideBanner ();
		BelleNor.Instance.ShowSequence (1);
	}

	void Start () {
		pauseDial.SetActive(false);
		gameoverDial.SetActive(false);
		levelcompleteDial.SetActive(false);
		Time.timeScale = 1;
		AudioListener.pause = false;
		pleaseWait.SetActive(false);
		// The first tick comes after 2 seconds, then one each second. fillAmount falls by 1/600
		// per tick, so a full bar empties after 600 ticks, and the 601st tick, with fuelValue at
		// -1, calls GameOver.
		InvokeRepeating("timer" , 2, 1);
		Debug.Log("Fuel "+fuelValue);
		factor = 1/fuelValue;


		BelleNor.Instance.LogScreen ("Level : "+Preferences.Instance.Level);
	}
	void timer () {
		fuelValue--;
		if(fuelValue < 0 || Health <= 0) {
			GameOver();
		}
		else {
			fuel.fillAmount -= factor;
		}
	}

	void GameOver (){
		// Cancelling the timer stops later ticks from calling GameOver again.
		CancelInvoke ("timer");
		gameoverDial.SetActive(true);
		AudioListener.pause = true;
		BelleNor.Instance.ShowSequence (2);
		BelleNor.Instance.ShowBanner ();
	}

	public void Paused (){
		pauseDial.SetActive(true);
		AudioListener.pause = true;
		BelleNor.Instance.ShowSequence (2);
		BelleNor.Instance.ShowBanner ();
		// The freeze goes through the coroutine so that Continue, which stops all coroutines, can
		// cancel it if Continue runs first.
		StartCoroutine ("setTimeScale", 0f);
	}

	public void Continue () {
		StopAllCoroutines ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		pauseDial.SetActive(false);
		BelleNor.Instance.HideBanner ();
	}

	IEnumerator setTimeScale (float t){
		yield return new WaitForSeconds(t);
		AudioListener.pause = true;
		Time.timeScale = 0;
	}
	public void moreGames () {
		Application.OpenURL(BelleNor.Instance.MoreFunURL());
	}
	public void LevelCompleteFun () {
		if(Preferences.Instance.Level == 12){
			btnNext.SetActive(false);
		}
		int levelUnlock = Preferences.Instance.LevelUnlock;
		Debug.Log("receiving lvl complete");
		Debug.Log("Level Finished");
		levelcompleteDial.SetActive(true);
		StartCoroutine ("setTimeScale", 0.1f);
		GameObject.Find("btnPaused").SetActive(false);
		if(Preferences.Instance.Level == levelUnlock){
			if(Preferences.Instance.Level < 12){
				Preferences.Instance.LevelUnlock++;
			}
		}
		BelleNor.Instance.ShowSequence (2);
		BelleNor.Instance.ShowBanner ();
	}
	public void btnMenu () {
		pleaseWait.SetActive(true);
		Application.LoadLevel (0);
	}
	public void btnRetry () {
		pleaseWait.SetActive(true);
		Application.LoadLevel("LoadingScene");
	}
	public void btnNextLevel () {
		pleaseWait.SetActive(true);
		if(Preferences.Instance.Level < 12){
			Preferences.Instance.Level++;
		}
		Application.LoadLevel ("LoadingScene");
	}
}
