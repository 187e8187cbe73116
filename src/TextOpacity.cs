/*
 * Fades this white text in by 0.01 alpha per frame while within 10 units of PJ, and farther away
 * it is fully transparent.
 */
using UnityEngine;
using TMPro;

public class TextOpacity : MonoBehaviour {

	public GameObject PJ;


	void Awake(){
		PJ = GameObject.Find ("PJ");
	}


	void Update () {
		if (Vector3.Distance (transform.position, PJ.transform.position) < 10) {
			GetComponent<TextMeshPro> ().color = new Color(1,1,1,GetComponent<TextMeshPro>().color.a+0.01f);
		}else{
			GetComponent<TextMeshPro> ().color = new Color(1,1,1,0);
		}

	}
}
