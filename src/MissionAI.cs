/*
 * Counts the BridgeAI objects at Start. Once missionDone has been called that many times, it
 * reports level completion to GameManager two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MissionAI : MonoBehaviour {
	private int bridgeCount;

	void Start () {
		bridgeCount = FindObjectsOfType(typeof(BridgeAI)).Length;
	}

	public void missionDone () {
		bridgeCount--;
		if(bridgeCount <= 0){
			StartCoroutine(missionFinished());
		}
	}
	IEnumerator missionFinished () {
		yield return new WaitForSeconds(2);
		FindObjectOfType<GameManager>().LevelCompleteFun();
	}
	// Update is called once per frame
	void Update () {
	}
}
