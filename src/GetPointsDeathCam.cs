/*
 * Mirrors the gemas text onto this object's Text every frame.
 */
using UnityEngine;

public class GetPointsDeathCam : MonoBehaviour {

	public UnityEngine.UI.Text gemas;

	void Update () {
		GetComponent<UnityEngine.UI.Text> ().text = gemas.text;
	}
}
