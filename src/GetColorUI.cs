/*
 * Copies the referenced Image's color onto this object's Image every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetColorUI : MonoBehaviour {

	public Image img;


	void Update () {
		GetComponent<Image> ().color = img.color;
	}
}
