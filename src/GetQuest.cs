/*
 * Shows and pays out one challenge chosen by id 0 to 3, each tracked in a saved counter "Reto"
 * plus id. The target is 16 for id 0 and 999 for the others. Start tints the tick when the counter
 * has reached its target. boton, only when the target is met, pays 10 Points and 10 xp, resets the
 * counter and hides the entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetQuest : MonoBehaviour {

	public int id;
	public Image Tick;
	public Color TickColor;



	void Start(){

		if (id == 0) {
			if (PlayerPrefs.GetInt ("Reto0") >= 16) {
				Tick.color = TickColor;
			}
		}
		if (id == 1) {
			if (PlayerPrefs.GetInt ("Reto1") >= 999) {
				Tick.color = TickColor;
			}
		}
		if (id == 2) {
			if (PlayerPrefs.GetInt ("Reto2") >= 999) {
				Tick.color = TickColor;
			}
		}
		if (id == 3) {
			if (PlayerPrefs.GetInt ("Reto3") >= 999) {
				Tick.color = TickColor;
			}
		}
	}

	public void boton() {
		if (id == 0) {
			if (PlayerPrefs.GetInt ("Reto0") >= 16) {
				PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 10);
				PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + 10);
				// Resetting to 0 makes the challenge start over, so it can be claimed again once
				// the counter reaches the target anew.
				PlayerPrefs.SetInt ("Reto0", 0);
				this.gameObject.SetActive (false);
			}
		}
		if (id == 1) {
			if (PlayerPrefs.GetInt ("Reto1") >= 999) {
				PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 10);
				PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + 10);
				PlayerPrefs.SetInt ("Reto1", 0);
				this.gameObject.SetActive (false);
			}
		}
		if (id == 2) {
			if (PlayerPrefs.GetInt ("Reto2") >= 999) {
				PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 10);
				PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + 10);
				PlayerPrefs.SetInt ("Reto2", 0);
				this.gameObject.SetActive (false);
			}
		}
		if (id == 3) {
			if (PlayerPrefs.GetInt ("Reto3") >= 999) {
				PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 10);
				PlayerPrefs.SetInt ("xp", PlayerPrefs.GetInt ("xp") + 10);
				PlayerPrefs.SetInt ("Reto3", 0);
				this.gameObject.SetActive (false);
			}
		}
	}
}
