/*
 * Each frame, copies basicsColor from GetColorFree on MapManager into this renderer's emission
 * color and, when trail is set, into the TrailRenderer's gradient. If MapManager is absent at
 * Start, GC stays null and Update does nothing.
 */
using UnityEngine;

public class PJColor : MonoBehaviour
{
    Material mymat;
    GetColorFree GC;

    public bool trail = true;
    void Awake()
    {
        // Renderer.material gives this renderer its own material instance, so the color change
        // doesn't reach other objects.
        mymat = GetComponent<Renderer>().material;
        
    }
    // Start is called before the first frame update
    void Start()
    {
        if(GameObject.Find("MapManager"))
        GC = GameObject.Find("MapManager").GetComponent<GetColorFree>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GC)
        {
            Gradient gradient = new Gradient();

            mymat.SetColor("_EmissionColor", GC.basicsColor);

            if (trail)
            {

                // The trail holds the color, fully opaque, from head to midpoint, then blends to
                // white as alpha falls to 0 at the tail.
                gradient.SetKeys(
                    new GradientColorKey[] { new GradientColorKey(mymat.GetColor("_EmissionColor"), 0.0f), new GradientColorKey(mymat.GetColor("_EmissionColor"), 0.5f), new GradientColorKey(Color.white, 1.0f) },
                    new GradientAlphaKey[] { new GradientAlphaKey(1.0f, 0.0f), new GradientAlphaKey(0.0f, 1.0f) }
                );


                GetComponent<TrailRenderer>().colorGradient = gradient;
            }
        }

     }
}
