/*
 * Sets up the gameplay scene for the chosen level. It takes the level from Preferences, or from
 * testLevelNum when testLevel is set, activates that level's root object and vehicle, and can move
 * the vehicle to its spawn point. Levels 1, 5 and 9 each use their own bridge camera and keep one
 * rope and crane running. Every other level uses the main camera following the _target object,
 * hides the disjoint and trailer buttons and stops all three ropes. A coroutine switches rope
 * physics off two seconds after Start.
 */
using UnityEngine;
using System.Collections;
using UnitySampleAssets.Cameras;
public class LevelManager : MonoBehaviour {
	public GameObject[] Levels;
	private GameObject Player;
	public bool respawnPlayer;
	public GameObject[] playerSpawns;
	private int curLevel;
	[Header("Level based player vehicle")]
	public GameObject[] playerVehicles;
	[Header("Only for Testing Levels")]
	public bool testLevel;
	public int testLevelNum = 1;
	public Camera mainCamera,bridgeCamera1,bridgeCamera2,bridgeCamera3;
	public QuickRope2 ropeA, ropeB, ropeC;
	public CraneControl_QR2 craneA, craneB, craneC;
	public GameObject disjointButton,trailerButton;
	void Start () {
		if(testLevel){
			curLevel = testLevelNum;
			// Writing Level here saves it through Preferences, so the branch below and other
			// scripts that read Preferences see the test level.
			Preferences.Instance.Level = testLevelNum;
		}else{
			curLevel = Preferences.Instance.Level;
		}		
		// The arrays are indexed from level 1, so level 3 uses element 2 of Levels, playerVehicles
		// and playerSpawns. Each array needs at least as many entries as the highest level played.
		Player = playerVehicles[curLevel-1];
		if(Player && respawnPlayer){
			Player.transform.position = playerSpawns[curLevel-1].transform.position;
			Player.transform.rotation = playerSpawns[curLevel-1].transform.rotation;
		}

		Levels[curLevel-1].SetActive(true);
		playerVehicles[curLevel-1].SetActive(true);
		Debug.Log("level "+Preferences.Instance.Level);
		// Each branch enables exactly one camera and one AudioListener, since Unity expects a
		// single active listener. Level 1 keeps rope A and crane A running, level 5 keeps B, and
		// level 9 keeps C.
		if(Preferences.Instance.Level == 1) {
			bridgeCamera1.enabled = true;
			bridgeCamera2.enabled = false;
			bridgeCamera3.enabled = false;
			mainCamera.enabled = false;
			bridgeCamera1.GetComponent<AudioListener>().enabled = true;
			bridgeCamera2.GetComponent<AudioListener>().enabled = false;
			bridgeCamera3.GetComponent<AudioListener>().enabled = false;
			mainCamera.GetComponent<AudioListener>().enabled = false;
			StartCoroutine(stopRopePhysics(ropeB,craneB));
			StartCoroutine(stopRopePhysics(ropeC,craneC));
		}else if(Preferences.Instance.Level == 5) {
			bridgeCamera1.enabled = false;
			bridgeCamera2.enabled = true;
			bridgeCamera3.enabled = false;
			mainCamera.enabled = false;
			bridgeCamera1.GetComponent<AudioListener>().enabled = false;
			bridgeCamera2.GetComponent<AudioListener>().enabled = true;
			bridgeCamera3.GetComponent<AudioListener>().enabled = false;
			mainCamera.GetComponent<AudioListener>().enabled = false;
			StartCoroutine(stopRopePhysics(ropeA,craneA));
			StartCoroutine(stopRopePhysics(ropeC,craneC));
		}else if(Preferences.Instance.Level == 9) {
			bridgeCamera1.enabled = false;
			bridgeCamera2.enabled = false;
			bridgeCamera3.enabled = true;
			mainCamera.enabled = false;
			bridgeCamera1.GetComponent<AudioListener>().enabled = false;
			bridgeCamera2.GetComponent<AudioListener>().enabled = false;
			bridgeCamera3.GetComponent<AudioListener>().enabled = true;
			mainCamera.GetComponent<AudioListener>().enabled = false;
			StartCoroutine(stopRopePhysics(ropeA,craneA));
			StartCoroutine(stopRopePhysics(ropeB,craneB));
		}else{
			FindObjectOfType<AutoCam>().SetTarget(GameObject.Find("_target").transform);
			bridgeCamera1.enabled = false;
			bridgeCamera2.enabled = false;
			bridgeCamera3.enabled = false;
			mainCamera.enabled = true;
			bridgeCamera1.GetComponent<AudioListener>().enabled = false;
			bridgeCamera2.GetComponent<AudioListener>().enabled = false;
			bridgeCamera3.GetComponent<AudioListener>().enabled = false;
			mainCamera.GetComponent<AudioListener>().enabled = true;
			disjointButton.SetActive(false);
			trailerButton.SetActive(false);
			StartCoroutine(stopRopePhysics(ropeA,craneA));
			StartCoroutine(stopRopePhysics(ropeB,craneB));
			StartCoroutine(stopRopePhysics(ropeC,craneC));
		}
	}

	IEnumerator stopRopePhysics (QuickRope2 rope, CraneControl_QR2 crane) {
		yield return new WaitForSeconds(2f);
		rope.enablePhysics = false;
		crane.enable = false;
	}
}
