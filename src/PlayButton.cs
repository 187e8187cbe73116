/*
 * Loads the requested scene asynchronously. If an Animator is assigned, it enables it and waits
 * 0.7 seconds before loading.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour
{
    public Animator anim;

    public void boton(string x)
    {
       
        // First reads 0 until something sets it, so Infinite goes to tutorial instead; other names
        // pass through unchanged.
        if (PlayerPrefs.GetInt("First") == 0&&x=="Infinite")
        {
           x="tutorial";

        }
        if (anim)
        {
            StartCoroutine(button(x));
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(x);
        }
        
    }

    IEnumerator button(string x)
    {
        anim.enabled = true;
        yield return new WaitForSeconds(0.7f);
        UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(x);
    }
}
