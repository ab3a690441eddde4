/*
 * Handles one piece of a bridge: it plays sounds on connect and disconnect, and it finishes the
 * placement when a dropping piece overlaps an object tagged "Bridge". bridgeDisconnected sets
 * dropping. OnTriggerStay then tells every BridgeAI that placement succeeded and removes both
 * colliding parts. It also shows childBridge and reports the mission as done through MissionAI.
 */
using UnityEngine;

public class BridgeAI : MonoBehaviour
{
		bool dropping = false;
		bool consumed = false;
		public GameObject childBridge;

		public AudioClip clipConnected;
		public AudioClip clipDisconnected;
		private AudioSource srcConnected;
		private AudioSource srcDisconnected;

		void Start ()
		{
				// Two sources on the same object let each clip play on its own without cutting off
				// the other.
				srcConnected = gameObject.AddComponent<AudioSource> ();
				srcConnected.clip = clipConnected;
				srcDisconnected = gameObject.AddComponent<AudioSource> ();
				srcDisconnected.clip = clipDisconnected;
		}
	
		void FixedUpdate ()
		{

		}

		void bridgeConnected ()
		{
				dropping = false;
				Debug.Log ("Connected");
				if (!srcConnected.isPlaying) {
						srcConnected.Play ();
				}
		}

		void bridgeDisconnected ()
		{
				dropping = true;
				Debug.Log ("disconnected");
				if (!srcConnected.isPlaying) {
						srcConnected.Play ();
				}
		}

		void bridgePlacedSuccessfuly ()
		{
				dropping = false;
				Debug.Log ("placed");
		}

		void OnTriggerStay (Collider other)
		{

		if (other.CompareTag ("Bridge") && dropping && !consumed) {
						// Sends the message to every BridgeAI in the scene, so all pieces clear
						// dropping, not just this one.
						BridgeAI[] bridgeObjs = (BridgeAI[])FindObjectsOfType (typeof(BridgeAI));
						foreach (BridgeAI br in bridgeObjs) {
								br.SendMessage ("bridgePlacedSuccessfuly", SendMessageOptions.DontRequireReceiver);

						}

						// consumed blocks this branch from running again on later overlaps, even
						// after dropping is set true again.
						Destroy (gameObject.collider);
						if (other) {
								Destroy (other.gameObject);
						}
						if (childBridge) {
								childBridge.SetActive (true);
						}
						dropping = false;
						consumed = true;
						Debug.Log ("consumed");
						if (!srcDisconnected.isPlaying) {
								srcDisconnected.Play ();
						}
						FindObjectOfType<MissionAI>().missionDone();
				
				}
		}

}
