using UnityEngine;
using UnityEngine.UI;

public class GetPoints : MonoBehaviour {

	public Text text;

	// Update is called once per frame
	void Update () {
		// Rereads Points every frame so rewards and purchases show at once.
		text.text = PlayerPrefs.GetInt ("Points").ToString ();
	}
}
