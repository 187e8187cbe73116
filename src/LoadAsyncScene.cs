/*
 * Waits startTime seconds, then loads the named scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadAsyncScene : MonoBehaviour
{
    public float startTime;
    public string scene;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(startTime);
        StartCoroutine(LoadYourAsyncScene());  
    }


    IEnumerator LoadYourAsyncScene()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);
        if (asyncLoad.isDone)
        {
            print("Done");
        }
        // The loop only keeps the coroutine running until the load ends. allowSceneActivation is
        // left at its default, so the scene switches on its own once loaded.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
