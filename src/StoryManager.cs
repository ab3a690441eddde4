/*
 * Shows the story text for the current level in a dialog and hides the dialog when storyExit is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
public class StoryManager : MonoBehaviour {
	public Text txtStory;
	public GameObject dialStory;
	/// <summary>
	/// There is one entry per level from 1 to 12, read at index Level - 1. The four texts repeat in
	/// the same order for levels 1-4, 5-8 and 9-12, which matches the bridge levels 1, 5 and 9 that
	/// LevelManager sets up.
	/// </summary>
	private string[] stories = new string[12] {
		"Use below buttons to control the bridge, press only disjoint button when you place bridge part on location.",
		"Drive the Truck to put asphalt on bridge you made in previous level.",
		"Drive compactor and make it a perfect look of road.",
		"Drive road print machine to paint road lines. It makes perfect look of bridge.",
		"Use below buttons to control the bridge, press only disjoint button when you place bridge part on location.",
		"Drive the Truck to put asphalt on bridge you made in previous level.",
		"Drive compactor and make it a perfect look of road.",
		"Drive road print machine to paint road lines. It makes perfect look of bridge.",
		"Use below buttons to control the bridge, press only disjoint button when you place bridge part on location.",
		"Drive the Truck to put asphalt on bridge you made in previous level.",
		"Drive compactor and make it a perfect look of road.",
		"Drive road print machine to paint road lines. It makes perfect look of bridge."
	};

	void Start () {
		txtStory.text = stories[Preferences.Instance.Level-1];
	}
	void lateExit () {
		storyExit();
	}
	public void storyExit () {
		dialStory.SetActive(false);
	}
}
