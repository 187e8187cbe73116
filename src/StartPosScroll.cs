using UnityEngine;

public class StartPosScroll : MonoBehaviour
{
    void Start()
    {
        // 0.5 centres the content horizontally at start.
        GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = .5f;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
