using UnityEngine;
using Firebase;

public class firebaseStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The continuation may run off Unity's main thread.
		Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
			Firebase.DependencyStatus dependencyStatus = task.Result;
			// Only Available means Firebase can be used; any other status is logged.
			if (dependencyStatus == Firebase.DependencyStatus.Available) {

			} else {
				Debug.LogError(
					string.Format("Could not resolve all Firebase dependencies: {0}",
						dependencyStatus));
				// Firebase Unity SDK is not safe to use here.
			}
		});
	}
}
