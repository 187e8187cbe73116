/*
 * Sets this object's Text from textos, indexed by the language id of the IdiomaManager on the
 * object tagged Manager. That object must exist when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class IdiomaLoader : MonoBehaviour
{
    public IdiomaManager IM;

    public bool replace;

    public string[] textos = new string[5];
    // Start is called before the first frame update
    void Start()
    {
        // With replace, each k in the existing text becomes the translation plus a space.
        // Otherwise the whole text is replaced, and each ; becomes a line break.
        if (replace)
        {
            IM = GameObject.FindGameObjectWithTag("Manager").GetComponent<IdiomaManager>();
            GetComponent<Text>().text = GetComponent<Text>().text.Replace("k", textos[IM.id] + " ");
        }
        else
        {
            IM = GameObject.FindGameObjectWithTag("Manager").GetComponent<IdiomaManager>();
            GetComponent<Text>().text = textos[IM.id].Replace(";", "\n");
        }
    }
}
