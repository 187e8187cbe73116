/*
 * Runs a swipeable daily-bonus card. Start compares the saved day-of-year in "LastDay" with today:
 * yesterday keeps the streak in "BonusDiario", another day resets it, and today hides the card.
 * boton pays one reward by streak index and destroys the card after 3 seconds. Dragging past TL or
 * TR throws the card off; otherwise it eases back to where it started.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class BonusDiario : MonoBehaviour {

	public UnityEngine.UI.Image[] diamante;
	public Image[] Dias;
	public Sprite tick;
	float offset;
	float startpos;

	public bool draging;
	public Transform TR;
	public Transform TL;

	public List<string> pelotasLibres;

	public bool off;
	bool cobrado;
	void Start(){

		startpos = transform.position.x;

		// Day-of-year numbers are compared, so a match with yesterday's number keeps the streak.
		if (System.DateTime.Today.AddDays (-1).DayOfYear == PlayerPrefs.GetInt ("LastDay")) {
			PlayerPrefs.SetInt ("LastDay", System.DateTime.Today.DayOfYear);
		} else if (PlayerPrefs.GetInt ("LastDay") != System.DateTime.Today.DayOfYear) {
			PlayerPrefs.SetInt ("LastDay", System.DateTime.Today.DayOfYear);
			// A gap of more than one day restarts the streak. So does a first run, since LastDay
			// reads 0 and no day-of-year is 0.
			PlayerPrefs.SetInt ("BonusDiario", 0);
		} else {
			this.gameObject.SetActive (false);
		}

	}

	public void boton(){
		// cobrado blocks a second claim during the 3 seconds before the card is destroyed.
		if (cobrado) {
			return;
		}
		cobrado = true;
		recompensa (PlayerPrefs.GetInt ("BonusDiario"));
		Destroy (this.gameObject, 3f);
	}

	void recompensa(int x){
		print ("recompensa " + x);
		// After the fifth reward (index 4) the streak wraps, so a stored 5 pays day 0 again.
		if (x == 5) {
			PlayerPrefs.SetInt ("BonusDiario", 0);
			x = 0;
		}
		check (x);
		switch (x) {
		case 0:
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 25);
			diamantes (x, 150);

			break;
		case 1:
			diamantes (x, 150);
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 50);
			break;
		case 2:
			diamantes (x, 150);
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 75);

			break;
		case 3:
			diamantes (x, 150);
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 150);
			break;
		case 4:
			nuevapelota ();

			break;
		}

		// The streak moves on after every claim; for example, a stored 2 pays 75 points and stores
		// 3.
		PlayerPrefs.SetInt ("BonusDiario", PlayerPrefs.GetInt ("BonusDiario") + 1);
	}

	void check(int x){
		for (int i = 0; i < Dias.Length; i++) {
			if (i <= x) {
				Dias [i].enabled = false;
				Dias [i].gameObject.transform.Find("Check").GetComponent<Image> ().sprite = tick;
			}
		}
	}

	void diamantes(int caso, int cantidad){
		// With cantidad 150 the loop runs 150 / 20 = 7 times, making 7 copies placed up to 10
		// units from the source and destroyed after 3 seconds.
		for (int i = 0; i < cantidad / 20; i++) {
			Vector2 tempPos = new Vector2 (UnityEngine.Random.Range(diamante [caso].gameObject.transform.position.x - 10, diamante [caso].gameObject.transform.position.x + 10), UnityEngine.Random.Range(diamante [caso].gameObject.transform.position.y - 10, diamante [caso].gameObject.transform.position.y + 10));
			GameObject ui = Instantiate (diamante [caso].gameObject, diamante [caso].gameObject.transform) ;
			ui.transform.position = tempPos;
			ui.AddComponent<MoverCristales> ();
			Destroy (ui, 3);
		}
	}

	void Update(){
		if (!draging && !off) {
			// Lerp by Time.deltaTime eases the card back toward startpos while it is neither
			// dragged nor thrown.
			transform.position = Vector2.Lerp (new Vector2 (transform.position.x, transform.position.y), new Vector2 (startpos, transform.position.y), Time.deltaTime);
		} else {
			// Beyond an edge, off stays true and the card moves 20 more units each frame until it
			// is destroyed 4 seconds later.
			if (transform.position.x < TL.transform.position.x) {
				off = true;
				transform.Translate (Vector3.left*20);
				Destroy (gameObject, 4);
			}
			if (transform.position.x > TR.transform.position.x) {
				off = true;
				transform.Translate (Vector3.right*20);
				Destroy (gameObject, 4);
			}

		}
	}

	public void enter(){
		draging = true;
		// offset keeps the point where the card was grabbed, so drag moves it without jumping to
		// the pointer.
		offset = transform.position.x - Input.mousePosition.x;
	}

	public void up(){
		draging = false;
	}

	public void drag(){
		transform.position = new Vector2 (Input.mousePosition.x+offset, transform.position.y);
	}

	void nuevapelota(){
		// Collects the keys Bola1 to Bola19 still saved as 0 and sets one at random to 1; if none
		// is 0, nothing changes.
		for (int i = 1; i < 20; i++) {
			if (PlayerPrefs.GetInt("Bola"+i)==0) {
				pelotasLibres.Add ("Bola" + i);
			}
		}
		if (pelotasLibres.Count > 0) {
			PlayerPrefs.SetInt(pelotasLibres[UnityEngine.Random.Range(0,pelotasLibres.Count)],1);
		}
	}
}
