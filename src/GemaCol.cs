/*
 * Handles the player touching a gem. It raises the combo, adds the multiplier to both stored point
 * totals, sends AddCoin to the object named PJ, plays the gem particle at this spot and hides the
 * gem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GemaCol : MonoBehaviour
{
    public Gema gema;
    public GameObject PS;

    private void Awake()
    {
        // One particle object found by name is shared by all gems, so each pickup moves it to the
        // gem before playing it.
        PS = GameObject.Find("GemaParticle");
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // The combo is raised first, so both totals grow by the multiplier shown, as the coins do.
            gema.GC.bonuss();
            PlayerPrefs.SetInt("TotalPoints", PlayerPrefs.GetInt("TotalPoints") + gema.GC.bonus);
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + gema.GC.bonus);
            GameObject.Find("PJ").SendMessage("AddCoin", SendMessageOptions.DontRequireReceiver);
            PS.transform.position = this.gameObject.transform.position;
            PS.GetComponent<ParticleSystem>().Play();
            StartCoroutine(toreset());
            this.gameObject.SetActive(false);
        }
    }

    IEnumerator toreset()
    {
        yield return new WaitForSeconds(1f);
        gema.reset();
    }
}
