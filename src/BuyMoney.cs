/*
 * Adds the given amount to the saved "Points" balance.
 */
using UnityEngine;

public class BuyMoney : MonoBehaviour {

	public void buy(int x){
		PlayerPrefs.SetInt ("Points",PlayerPrefs.GetInt("Points")+x);
	}
}
