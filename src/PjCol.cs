/*
 * Handles the player's collisions. Obstacles kill unless a shield is up, and speed and shield
 * pickups start power-ups. On death it keeps v, turns off the collider, passes the obstacle's
 * parent to OC's reset, counts "muertes", spawns effects, stops movement and shows DC. revivir
 * undoes this, then runs a 3-second countdown before turning the collider back on. Escudos and
 * Speeds hold the tagged pickups, so they can be hidden while their power-up runs.
 */
using UnityEngine;
using System.Collections;

public class PjCol : MonoBehaviour {

	public GameObject Shield;
	public GameObject OC;
	public GameObject ps;
	public CameraView cam;
	public PJ pj;
	public Animator[] anim;
	public UnityEngine.UI.Text countdown;
	public GameObject DC;
	public GameObject ps2;
	public GameObject escudo;
	public float v;
	public bool pwUpSield ;
	int numEscudo;
	public GameObject[] Escudos;
	public GameObject[] Speeds;


	IEnumerator Start(){
		// Pickups tagged after this search are not in the arrays.
		yield return new WaitForSeconds (3f);
		Escudos = GameObject.FindGameObjectsWithTag ("Shield");
		Speeds = GameObject.FindGameObjectsWithTag ("Speed");
	}

	void OnTriggerEnter(Collider col){
		if (!pwUpSield) {
			if (col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Mask") {
				// v is kept so revivir can restore the player's speed.
				v = pj.v;
				// With the collider off, no further hits register until animM turns it back on.
				this.GetComponent<BoxCollider> ().enabled = false;
				OC.SendMessage ("reset", col.gameObject.transform.parent.gameObject); 

				PlayerPrefs.SetInt ("muertes", PlayerPrefs.GetInt ("muertes") + 1);
				GameObject ps1 = Instantiate (ps2, col.gameObject.transform.position, Quaternion.identity);
				Destroy (ps1, 3f);

				GameObject ps3 = Instantiate (ps, this.transform.position, Quaternion.identity);
				Destroy (ps3, 3f);

				pj.canMove = false;
				for (int i = 0; i < anim.Length; i++) {
					anim [i].SetBool ("dead", true);
				}
				pj.v = 0;
				cam.enabled = false;
				DC.SetActive (true);
				transform.GetChild(0).gameObject.SetActive (false);

			}
		} else {
			if (col.gameObject.tag == "Obstacle" || col.gameObject.tag == "Mask") {
				// With a shield up, a hit removes the shield after 1 second.
				StartCoroutine (reactivar (1f));
			}
		}
		if (col.gameObject.tag == "Speed") {
			col.gameObject.transform.parent.SendMessage ("pwu");
			pj.speed ();
			OC.GetComponent<ObstacleCreator> ().speedOn ();
			desactivarSpeed ();
		}
			
		if (col.gameObject.tag == "Shield") {
			desactivarEscudos ();
			col.gameObject.transform.parent.SendMessage ("pwu");
			Shield.SetActive (true);
			pwUpSield = true;
			// If a second shield is taken 6 seconds into the first, the first timer finds
			// numEscudo changed and does nothing, so the new shield lasts the full 10 seconds.
			numEscudo++;
			StartCoroutine (reactivar (10));
		}
		
	}

	void desactivarSpeed(){
		for (int i = 0; i < Speeds.Length; i++) {
			// The null check skips pickups that have been destroyed.
			if (Speeds [i]) {
				Speeds [i].SetActive (false);
			}
		}
	}



	void desactivarEscudos(){
		for (int i = 0; i < Escudos.Length; i++) {
			Escudos [i].SetActive (false);
		}
	}


	IEnumerator reactivar(float time){
		// A timer ends only the shield that was on when it started.
		int este = numEscudo;
		yield return new WaitForSeconds (time);
		if (este != numEscudo) {
			yield break;
		}
		Shield.SetActive (false);
		pwUpSield = false;
		for (int i = 0; i < Escudos.Length; i++) {
			Escudos [i].SetActive (true);
		}
	}

	public void revivir(){
		pj.canMove = true;
		for (int i = 0; i < anim.Length; i++) {
			anim [i].SetBool ("dead", false);
		}
		pj.v =v;
		cam.enabled = true;
		DC.SetActive (false);
		transform.GetChild(0).gameObject.SetActive (true);

		StartCoroutine (animM ());

	}

	IEnumerator animM(){
		// escudo shows during the countdown, and the collider stays off for those 3 seconds.
		escudo.SetActive (true);
		countdown.gameObject.SetActive (true);

		countdown.text = "3";
		yield return new WaitForSeconds (1);
		countdown.text = "2";
		yield return new WaitForSeconds (1);
		countdown.text = "1";
		yield return new WaitForSeconds (1);
		countdown.gameObject.SetActive (false);
		escudo.SetActive (false);
		GetComponent<BoxCollider> ().enabled = true;

	}

}
