/*
 * After half a second, saves a screenshot file and puts a texture capture into imagen. A second
 * later, it reveals the share panel and hides the logo. boton shares the saved file with text
 * chosen by language id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Screenshot : MonoBehaviour
{
    public IdiomaManager IM;

    public GameObject screencapture;
    public RawImage imagen;
    public GameObject logo;
    private string path;
    public string[] Textos;
    // Start is called before the first frame update
    IEnumerator Start()
    {
    
        path =    Application.persistentDataPath;
        IM = GameObject.FindGameObjectWithTag("Manager").GetComponent<IdiomaManager>();
        yield return new WaitForSeconds(0.5f);
        // The capture as texture must run after the frame finishes rendering.
        yield return new WaitForEndOfFrame();
        // A bare file name is saved relative to persistentDataPath on mobile, which matches the
        // path boton shares.
        ScreenCapture.CaptureScreenshot("InfinityRush.jpg");
        imagen.texture =  ScreenCapture.CaptureScreenshotAsTexture();

        yield return new WaitForSeconds(1);
        screencapture.SetActive(true);
        logo.SetActive(false);
        print(path + "/InfinityRush.jpg");

    }

    public void boton(){
        new NativeShare().AddFile(path + "/InfinityRush.jpg").SetText(Textos[IM.id]).Share();
    }
   
}
