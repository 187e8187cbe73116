/*
 * Sets noads directly, which the ad code checks before showing interstitials and banners.
 */
using UnityEngine;

public class Noads : MonoBehaviour
{
    public void Comprar()
    {
        PlayerPrefs.SetInt("noads", 1);
    }
}
