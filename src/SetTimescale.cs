/*
 * Sets the global time scale; 0 pauses scaled time, including WaitForSeconds, and 1 restores it.
 */
using UnityEngine;

public class SetTimescale : MonoBehaviour
{
    public void change(float scale)
    {
        Time.timeScale = scale;
    }
}
