/*
 * Appends the one-based level to the label, and the slider spans 100 XP per level, so lvl 2 gives
 * 300.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetLevel : MonoBehaviour {

	public Slider slider;

	void Start () {
		GetComponent<Text>().text =GetComponent<Text>().text + (PlayerPrefs.GetInt("lvl")+1).ToString ();
		slider.maxValue = (PlayerPrefs.GetInt ("lvl")+1)*100;
		slider.value = PlayerPrefs.GetInt("xp");
	}
}
