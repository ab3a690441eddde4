using UnityEngine;
using System.Collections;

public class TriggerWithFieldObjects : MonoBehaviour {
	private GameObject[] roadPart;
	public int remainParts;
	private GameManager gameManager;
	public string tagToCompare = "road_stones";//tag of collider pieces
	public Material changedMaterial;//change Material of object when collidded
	[Header("Special starting animation of Vehicle:")]
	public bool flagSpecialAnim;//changed from Inspector only if needed
	public Animator animator;
	public string clipName;
	public MoveTextureUV moveUV;
	// Use this for initialization
	void Start () {
		gameManager = FindObjectOfType<GameManager>();
		// Only active tagged objects are counted, and only once, at Start.
		roadPart = GameObject.FindGameObjectsWithTag(tagToCompare);
		remainParts = roadPart.Length;
	}
	void OnTriggerEnter (Collider other) {//if collider will collide with triggered collider
		if(other.gameObject.tag == tagToCompare){//if object with tag "road_stones" collided
			remainParts--;//now we have one less road_stone remaining in scene
			//disable the collider of the collided part
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			if(flagSpecialAnim) {//if parts have clip of granular fitting with animator
				if(animator){//if animator set then play object animation
					animator.Play(clipName);
				}
				// Only the first part hit plays the animation. Later parts change material right
				// away.
				flagSpecialAnim = false;// set true at Inspector when needed
				StartCoroutine(waitAnimation(other));
			}else{
				other.gameObject.renderer.material = changedMaterial;
			}
			if(remainParts == 0){
				StartCoroutine (WaitPlease());
			}
		}
	}
	IEnumerator waitAnimation (Collider other) {//wait for some time when anim playing
		// The material change and UV scroll wait four seconds for the animation.
		yield return new WaitForSeconds(4f);//wait for four seconds
		other.gameObject.renderer.material = changedMaterial;// then change material
		moveUV.enabled = true;//after material change we play enable material moving script of this object
	}
	IEnumerator WaitPlease () {
		// Three seconds pass before the level complete dialog opens.
		yield return new WaitForSeconds(3);
		gameManager.LevelCompleteFun();
	}
}
