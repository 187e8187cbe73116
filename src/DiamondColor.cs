using UnityEngine;

public class DiamondColor : MonoBehaviour {


	public Renderer GC;

	Material mymat;

	// Use this for initialization
	void Start () {
		mymat = GetComponent<Renderer> ().material;
		GC = GameObject.Find ("MapManager").GetComponent<Renderer> ();
	}

	// Update is called once per frame
	void Update () {
		// Copies MapManager's material color into this emission color every frame.
		mymat.SetColor ("_EmissionColor", GC.material.color);
	}
}
