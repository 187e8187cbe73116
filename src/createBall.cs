/*
 * Spawns the chosen ball prefab as a child, so a saved ball of 0 loads "Bola 1".
 */
using UnityEngine;

public class createBall : MonoBehaviour {
	

	// Use this for initialization
	void Awake () {
		Instantiate (Resources.Load ("Bola " + (PlayerPrefs.GetInt ("ball") + 1).ToString ()) as GameObject, transform);
	}
}
