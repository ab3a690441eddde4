/*
 * Lets a player attach, detach and run one of five farming tools whose tagged object enters this
 * object's trigger. OnTriggerEnter maps the tag to selected (Digger 1, Plow 2, Seeder 3, Water 4,
 * Harvestor 5) and shows the button. Attached uses selected to swap that tool's attached and
 * detached objects and show the toggle. Each frame, Update calls Activated, which plays the tool's
 * running or idle animation and shows or hides its effect object to match the toggle. chkDttached
 * decides whether the next Attached call attaches or detaches.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttachedDttached : MonoBehaviour
{

	public Button attachedDttached;
	public GameObject diggerAttached;
	public GameObject diggerDttached;

	public GameObject plowAttached;
	public GameObject plowDttached;

	public GameObject seedingAttached;
	public GameObject seedingDttached;

	public GameObject waterAttached;
	public GameObject waterDttached;

	public GameObject lvl1Particles;
	public GameObject lvl2Particles;
	public GameObject lvl3Particles;
	public GameObject lvl4water;
	public GameObject lvl5Particles;

	public GameObject harvestorAttached;
	public GameObject harvestorDttached;

	public Material waterMat;

	public GameObject wheatHarvestedMat;

	public GameObject fieldComplete;

	public Animator activateAnim;
	public Toggle activator;

	/// <summary>
	/// Stays 0 until a tagged tool enters the trigger; for 0 or any value outside 1 to 5, Attached
	/// and Activated do nothing.
	/// </summary>
	public int selected = 0;

	public Transform target;

	/// <summary>
	/// When true, the next Attached call detaches the selected tool and clears this flag; this
	/// class never sets it true.
	/// </summary>
	public bool chkDttached = false;

	/// <summary>
	/// Set true by every detach branch; this class never reads it.
	/// </summary>
	public bool isLevelCompleted = false;



	public AudioClip attachSound;
	public AudioClip detachSound;




	/// <summary>
	/// Hides the button, the toggle and the completion object so that none of them shows before a
	/// tool comes in range and is attached.
	/// </summary>
	void Start ()
	{

		attachedDttached.gameObject.SetActive (false);
		activator.gameObject.SetActive (false);
		fieldComplete.SetActive (false);

	}
	
	void Update ()
	{
		// Runs every frame, so the animator's Play call for the current toggle state is repeated
		// each frame.
		Activated ();




	}

	/// <summary>
	/// Matching is by tag only, and the last tagged tool to enter wins: Digger then Plow leaves
	/// selected at 2. Colliders with other tags change nothing.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.tag == "Digger") {
			selected = 1;
			attachedDttached.gameObject.SetActive (true);
			

		}

		else if (other.gameObject.tag == "Plow") {
			selected = 2;
			attachedDttached.gameObject.SetActive (true);
		}

		else if (other.gameObject.tag == "Seeder") {
			selected = 3;
			attachedDttached.gameObject.SetActive (true);
		}

		else if (other.gameObject.tag == "Water") {
			selected = 4;
			attachedDttached.gameObject.SetActive (true);
		}

		else if (other.gameObject.tag == "Harvestor") {
			selected = 5;
			attachedDttached.gameObject.SetActive (true);
		}

	}


	/// <summary>
	/// Hides the button only; selected keeps its value, so Activated keeps driving the last tool
	/// after it leaves.
	/// </summary>
	void OnTriggerExit (Collider other)
	{

		if (other.gameObject.tag == "Digger" || other.gameObject.tag == "Plow" || other.gameObject.tag == "Seeder" || other.gameObject.tag == "Water" || other.gameObject.tag == "Harvestor") {
			attachedDttached.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Attach path: shows the tool's attached object, hides its detached one and hides the button.
	/// It also sets the object named "StartAndEnd" to trigger mode, so that collider reports
	/// overlaps instead of blocking.
	/// </summary>
	public void Attached ()
	{

		Debug.Log ("Selected is : " + selected);
		switch (selected) {
		case 1:
			if (chkDttached) {
				diggerAttached.SetActive (false);
				diggerDttached.SetActive (true);
				chkDttached = false;
				isLevelCompleted = true;
				audio.PlayOneShot (detachSound);
			} else {
				activator.gameObject.SetActive (true);
				diggerAttached.SetActive (true);
				diggerDttached.SetActive (false);
				audio.PlayOneShot (attachSound);
				attachedDttached.gameObject.SetActive (false);
				// GameObject.Find returns null when no active object has this name, and
				// GetComponent on that null throws a NullReferenceException.
				GameObject.Find ("StartAndEnd").GetComponent<BoxCollider> ().isTrigger = true;
				// Starts the tool in its idle state; Activated then switches to the running
				// animation while the toggle is on.
				activateAnim.Play ("DiggerIdle");

			}
			break;

		case 2:
			// Cases 2 to 5 repeat case 1 with their own objects and animation state names.
			if (chkDttached) {
				plowAttached.SetActive (false);
				plowDttached.SetActive (true);
				chkDttached = false;
				isLevelCompleted = true;
				audio.PlayOneShot (detachSound);
			} else {
				activator.gameObject.SetActive (true);
				plowAttached.SetActive (true);
				plowDttached.SetActive (false);
				audio.PlayOneShot (attachSound);
				attachedDttached.gameObject.SetActive (false);
				GameObject.Find ("StartAndEnd").GetComponent<BoxCollider> ().isTrigger = true;
				activateAnim.Play ("PlowIdle 0");
			}
			break;
		case 3:
			if (chkDttached) {
				seedingAttached.SetActive (false);
				seedingDttached.SetActive (true);
				chkDttached = false;
				isLevelCompleted = true;
				audio.PlayOneShot (detachSound);
			} else {
				activator.gameObject.SetActive (true);
				seedingAttached.SetActive (true);
				seedingDttached.SetActive (false);
				audio.PlayOneShot (attachSound);
				attachedDttached.gameObject.SetActive (false);
				GameObject.Find ("StartAndEnd").GetComponent<BoxCollider> ().isTrigger = true;
				activateAnim.Play ("DrillIdle");
			}
			break;
		case 4:
			if (chkDttached) {
				waterAttached.SetActive (false);
				waterDttached.SetActive (true);
				chkDttached = false;
				isLevelCompleted = true;
				audio.PlayOneShot (detachSound);
			} else {
				activator.gameObject.SetActive (true);
				waterAttached.SetActive (true);
				waterDttached.SetActive (false);
				audio.PlayOneShot (attachSound);
				attachedDttached.gameObject.SetActive (false);
				GameObject.Find ("StartAndEnd").GetComponent<BoxCollider> ().isTrigger = true;
				activateAnim.Play ("WaterIdle");
			}
			break;

		case 5:
			if (chkDttached) {
				harvestorAttached.SetActive (false);
				harvestorDttached.SetActive (true);
				chkDttached = false;
				isLevelCompleted = true;
				audio.PlayOneShot (detachSound);
			} else {
				activator.gameObject.SetActive (true);
				harvestorAttached.SetActive (true);
				harvestorDttached.SetActive (false);
				audio.PlayOneShot (attachSound);
				attachedDttached.gameObject.SetActive (false);
				GameObject.Find ("StartAndEnd").GetComponent<BoxCollider> ().isTrigger = true;
				activateAnim.Play ("HarvestorIdle");
			}
			break;


		}
	}

	/// <summary>
	/// The two checks in each case are complementary, so exactly one runs: toggle on plays the
	/// running state and shows the effect, toggle off plays idle and hides it.
	/// </summary>
	public void Activated ()
	{

		switch (selected) {
		case 1:
			if (activator.isOn) {
				activateAnim.Play ("DiggerAnim 0");
				lvl1Particles.SetActive (true);

			}

			if (!activator.isOn) {
				activateAnim.Play ("DiggerIdle");
				lvl1Particles.SetActive (false);
				
			}

			break;

		case 2:

			if (activator.isOn) {
				activateAnim.Play ("PlowAnim");
				lvl2Particles.SetActive (true);
			}

			if (!activator.isOn) {
				activateAnim.Play ("PlowIdle 0");
				lvl2Particles.SetActive (false);
				
			}

			break;

		case 3:

			if (activator.isOn) {
				activateAnim.Play ("DrillAnim");
				lvl3Particles.SetActive (true);
			}

			if (!activator.isOn) {
				activateAnim.Play ("DrillIdle");
				lvl3Particles.SetActive (false);
				
			}

			break;

		case 4:

			// The water tool shows its water object here instead of a particle object.
			if (activator.isOn) {
				activateAnim.Play ("WaterAnim");
				lvl4water.SetActive (true);
			}

			if (!activator.isOn) {
				activateAnim.Play ("WaterIdle");
				lvl4water.SetActive (false);
			}

			break;

		case 5:

			if (activator.isOn) {
				activateAnim.Play ("HarvestorAnim");
				lvl5Particles.SetActive (true);
			}

			if (!activator.isOn) {
				activateAnim.Play ("HarvestorIdle");
				lvl5Particles.SetActive (false);
			}

			break;

	



		}
				}
}
