using UnityEngine;
using Facebook.Unity;

public class FBIni : MonoBehaviour {

	void Awake(){
		// The SDK is set up only once; later loads just log an activation event.
		if (!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
			FB.LogAppEvent ("fb_mobile_activate_app");
		}
	}

	private void InitCallback ()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
			FB.LogAppEvent ("fb_mobile_activate_app");
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	private void OnHideUnity (bool isGameShown)
	{
		// While the SDK hides the game, timeScale 0 pauses it until it is shown again.
		if (!isGameShown) {
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		} else {
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}
}
