using UnityEngine;

public class SplashScreen : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Goes straight to the menu. The "MainMenu" scene must be in the build.
		Application.LoadLevel ("MainMenu");
	}

	// Update is called once per frame
	void Update () {
	}
}
