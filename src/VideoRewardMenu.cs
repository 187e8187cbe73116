/*
 * Forwards a button press as a boton message to the Onesignal object.
 */
using UnityEngine;

public class VideoRewardMenu : MonoBehaviour
{
    public void boton()
    {
        GameObject.Find("Onesignal").SendMessage("boton", SendMessageOptions.DontRequireReceiver);
    }

}
