// Stand-in for the audio-visualizer asset's two components (global MusicAnalyzerFree and
// GetColorFree): the analyzer plays its Song through its object's AudioSource and logs it (there
// is no sound here); the colour component puts the colour that the game eases into its object's
// material each frame.
using UnityEngine;

public class MusicAnalyzerFree : MonoBehaviour
{
    public AudioClip Song;

    void Start()
    {
        var source = GetComponent<AudioSource>();
        source.clip = Song;
        source.Play();
        Debug.Log("Playing " + Song.name);
    }
}

public class GetColorFree : MonoBehaviour
{
    public Color basicsColor = Color.white;

    void Update()
    {
        GetComponent<Renderer>().material.color = basicsColor;
    }
}
