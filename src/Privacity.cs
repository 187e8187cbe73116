/*
 * Button handlers that open the privacy policy page and the game's store listing as external URLs.
 */
using UnityEngine;

public class Privacity : MonoBehaviour
{
    public void priva()
    {
        Application.OpenURL("https://sites.google.com/view/renmerex/privacy-policy");
    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.renmerex.infiniterushball.galaxyrunhopballs");
    }
}
