/*
 * When any collider enters this trigger, stops pj moving, sets the time scale to TS and shows the
 * popup with the textoAPoner entry at IM.id.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public GameObject popup;
    public Text texto;
    public string[] textoAPoner;
    public float TS;
    public IdiomaManager IM;
    public PJ pj;

    private void Awake()
    {
        PlayerPrefs.SetInt("First", 1);
        IM = GameObject.FindGameObjectWithTag("Manager").GetComponent<IdiomaManager>();
    }
    
    public void timesc(float ts)
    {
        Time.timeScale = ts;
    }
    private void OnTriggerEnter(Collider other)
    {
        pj.canMove = false;
        timesc(TS);
        popup.SetActive(true);
        // Semicolons in the stored text become line breaks.
        texto.text = textoAPoner[IM.id].Replace(";", "\n");
    }
}
