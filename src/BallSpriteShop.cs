using UnityEngine;
using UnityEngine.UI;

public class BallSpriteShop : MonoBehaviour {


	public string key="ball";
	public AnimationCurve curva;
	public float min,max;
	public float size;
	public RectTransform Center;

	public Sprite[] Balls;
	public int id;
	public GameObject Text;

	Image img;
	RawImage img2;

	public GameObject IAPS;
	public int precio=500;
	public Text precioTxt;
	public GameObject free;
	public bool gratis ;
	// Use this for initialization
	void Awake () {
		Text = transform.GetChild (0).gameObject;
		if (GetComponent<Image> ()) {
			img = GetComponent<Image> ();
		}
		if (GetComponent<RawImage> ()) {
			img2 = GetComponent<RawImage> ();
		}
	}

	// Update is called once per frame
	void Update () {


#if UNITY_EDITOR || DEVELOPMENT_BUILD
		if (Input.GetKey (KeyCode.G)) {
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 5);

		}

		if (Input.GetKeyDown (KeyCode.F)) {
			PlayerPrefs.DeleteAll ();
		}
#endif

		GetComponent<RectTransform> ().sizeDelta = new Vector2 (size * curva.Evaluate (transform.position.x / Center.transform.position.x), size * curva.Evaluate (transform.position.x / Center.transform.position.x));
		if (curva.Evaluate (transform.position.x / Center.transform.position.x) > 0.6f) {
			if (PlayerPrefs.GetInt (this.gameObject.name) == 1) {
				precioTxt.gameObject.SetActive (false);
			} else {
				precioTxt.gameObject.SetActive (true);
				precioTxt.text = precio.ToString ();
			}
			free.SetActive (gratis);
			if (gratis) {
				free.SendMessage ("SetName", this.gameObject.name);
			}

		}

		if (PlayerPrefs.GetInt (this.gameObject.name) == 1) {
			if (Balls.Length > 0) {
				img.sprite = Balls [0];
			} else {
				if (img) {
					img.color = Color.white;
				}

				if (img2) {
					img2.color = Color.white;
				}
			}

			if (PlayerPrefs.GetInt (key) == id) {
				Text.SetActive (true);
			} else {
				Text.SetActive (false);
			}
		} else {
			if (Balls.Length > 0) {
				img.sprite = Balls [1];
			} else {
				if (img) {
					img.color = Color.black;
				}
				if (img2) {
					img2.color = Color.black;
				}
			}
		}
	}

	public void Boton(){
		if (PlayerPrefs.GetInt (this.gameObject.name) == 1) {

				PlayerPrefs.SetInt (key, id);



		} else {
			if (PlayerPrefs.GetInt ("Points") >= precio) {
				PlayerPrefs.SetInt (this.gameObject.name, 1);
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") - precio);
			} else {

				IAPS.SetActive (true);
			}
		}
	}
}
