/*
 * In Awake, applies the texture indexed by the saved road value, which is 0 when unset.
 */
using UnityEngine;

public class RoadTexture : MonoBehaviour
{
    public Texture[] texturas;
    void Awake()
    {
     GetComponent<Renderer>().material.SetTexture("_MainTex", texturas[PlayerPrefs.GetInt("road")]);
    }
}
