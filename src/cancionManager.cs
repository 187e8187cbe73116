/*
 * Picks the MusicAnalyzerFree song from audios by the saved "song" index.
 */
using UnityEngine;

public class cancionManager : MonoBehaviour {

	public AudioClip[] audios;

	// Use this for initialization
	void Awake () {
		GetComponent<MusicAnalyzerFree> ().Song = audios [PlayerPrefs.GetInt ("song")];

	}
}
