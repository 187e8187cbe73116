/*
 * Moves the player across lanes -1, 0 and 1, stored in pos. A tap on the right or left half, below
 * the top 200 pixels, shifts one lane. Update eases lerp toward 0, 0.5 or 1, and FixedUpdate
 * places conjunto between x -0.9 and 0.9 from it. speed starts an autopilot power-up that Update
 * later ends through pjcol.Speeds and GC.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PJ : MonoBehaviour {

	public GemaCreator GC;

	public GameObject maya;

	public GameObject conjunto;

	public int pos;
	[Range(0f,1f)]
	public float lerp;
	public float v =0.5f;

	public bool canMove=true;

	public int points;
	private int coins;
	public UnityEngine.UI.Text ptos;
	public UnityEngine.UI.Text gema;
	public PjCol pjcol;
	public bool ia;
	private bool speedPwu;
	private float timer=10;
	/// <summary>
	/// Runs the game at double time scale and takes control away for 10 seconds.
	/// </summary>
	public void speed(){
		GC.gameObject.SendMessage ("speed");
		speedPwu = true;
		ia = true;
		timer = 10f;
		Time.timeScale = 2f;
	}

	public void AddPoint(int x){
		// Sets the score instead of adding to it.
		points = x;
	}

	public void AddCoin(){
		// Each coin is worth GC.bonus.
		coins += GC.bonus;
	}

	public void truemove(){
		StartCoroutine (truemoveLater ());
	}

	IEnumerator truemoveLater(){
		// canMove comes back 0.3 seconds after truemove.
		yield return new WaitForSeconds (0.3f);
		canMove = true;
		StopCoroutine (truemoveLater ());
	}


	void Update () {
		ptos.text = points.ToString ();
		gema.text = coins.ToString ();
		if (!ia) {
			if (Input.GetMouseButtonUp (0) && canMove) {
				if (Input.mousePosition.y < Screen.height - 200) {
					if (Input.mousePosition.x > Screen.width / 2 && pos < 1) {
						pos++;
					}


					if (Input.mousePosition.x < Screen.width / 2 && pos > -1) {
						pos--;

					}
				}
			}
		} else {
			if (speedPwu) {
				pos = 0;
				// timer uses scaled deltaTime, so at time scale 2 the 10 seconds pass in about 5
				// real seconds.
				timer -= Time.deltaTime;
				if (timer < 0f) {
					for (int i = 0; i < pjcol.Speeds.Length; i++) {
						if (pjcol.Speeds [i]) {
							pjcol.Speeds [i].SetActive (true);
						}
					}
					Time.timeScale = 1f;
					GC.gameObject.SendMessage ("speedOff");
					ia = false;
					speedPwu = false;

				}
			}
		}

		if (pos == -1) {
			// At 60 fps, deltaTime times 20 is about 0.33, so each frame covers a third of the
			// remaining distance.
			lerp=Mathf.Lerp(lerp,0f,Time.deltaTime*20);
		}
		if (pos == 0) {
			lerp=Mathf.Lerp(lerp,0.5f,Time.deltaTime*20);
		}
		if (pos == 1) {
			lerp=Mathf.Lerp(lerp,1f,Time.deltaTime*20);
		}
	}

	void FixedUpdate(){
		// Spin speed is the product of v and the CameraView's v, so setting pj.v to 0 stops it.
		maya.transform.Rotate (Vector3.forward * ((v*(GetComponent<CameraView> ().v))*10));
		conjunto.transform.localPosition = Vector3.Lerp(new Vector3(-0.9f,0,0)
			,new Vector3(0.9f,0,0),lerp);
	}
}
