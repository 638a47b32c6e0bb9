using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour

{
	void Start ()
	{
		// Loads an ad at start so one can be ready when back is pressed.
		StartApp.StartAppWrapper.loadAd ();
	}

	void Update ()
	{
		// Back button pressed on Android
		if (Input.GetKeyUp (KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name)) {
			// No ad was shown, so you can quit safely
			exit ();
		}
	}

	void exit ()
	{
		Application.Quit ();
	}
}
