/*
 * Keeps a list of message names seeded with "CloseAll", and AddBack appends to it. On Escape, the
 * second-to-last name is sent to this object and removed, or the app quits when one entry remains.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackButton : MonoBehaviour {

	public List<string> back;

	// Use this for initialization
	void Start () {
		back.Add ("CloseAll");
	}

	public void AddBack(string scene){
		back.Add (scene);
	}

	// Update is called once per frame
	void Update () {
		if (back.Count == 1) {
			back [0] = "CloseAll";
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.Quit ();

			}
		} else {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				this.gameObject.SendMessage (back [back.Count - 2], SendMessageOptions.DontRequireReceiver);
				back.Remove (back [back.Count - 2]);
			}
		}
	}
}
