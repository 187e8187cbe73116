/*
 * Steps through Colors every 15 seconds and wraps to the first. Each frame, GC.basicsColor moves a
 * fraction Time.deltaTime of the way toward the current color, so changes ease in over a few
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class MainColor : MonoBehaviour
{
    public Color[] Colors;
    public int i;
    public GetColorFree GC;

    private IEnumerator Start()
    {
        while (true)
        {
            yield return new WaitForSeconds(15f);
            if (i < Colors.Length - 1)
            {
                i++;
            }
            else
            {
                i = 0;
            }
        }
    }

    private void Update()
    {
        if (i == 0)
        {
            GC.basicsColor = Color.Lerp(GC.basicsColor, Colors[i], Time.deltaTime);            
        }
        else
        {
            GC.basicsColor = Color.Lerp(GC.basicsColor, Colors[i], Time.deltaTime);
        }
    }
}
