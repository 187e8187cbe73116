/*
 * Each add increments bonus and adds it to Points, and after 10 idle seconds bonus returns to 1.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour {

	public float timer=10;
	public int bonus=1;
	public void add(){
		timer = 10;
		bonus++;
		PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + bonus);
	}

	void Update () {
		timer -= Time.deltaTime;
		if (timer < 0) {
			bonus = 1;
		}
	}
}
