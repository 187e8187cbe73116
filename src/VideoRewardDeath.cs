/*
 * Counts down from 10 seconds, showing whole seconds. Once it reaches zero, through time or
 * StopTime, it sets TimeOut on the first animator, and on the second if that one is active.
 */
using UnityEngine;

public class VideoRewardDeath : MonoBehaviour {


	public UnityEngine.UI.Text texto;
	public float countdown = 10;
	public Animator[]anim;
	bool to;

	public void StopTime(){
		countdown = 0;
	}


	void FixedUpdate () {
		if (countdown > 0) {
			to = true;
			countdown -= Time.deltaTime;
			texto.text = ((int)countdown).ToString ();
		} else {
			if (to) {
				anim [0].SetBool ("TimeOut", true);
				if (anim [1].gameObject.activeSelf) {
					anim [1].SetBool ("TimeOut", true);
				}
				to = false;
			}
		}
	}
}
