using UnityEngine;

/// <summary>
/// Moves a reward crystal up the screen at a steady speed until BonusDiario's Destroy ends it.
/// </summary>
public class MoverCristales : MonoBehaviour
{
    public float speed = 600;

    void Update()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
}
