/*
 * Unlocks the ball named by nombre after a rewarded video. boton sets pressed and sends boton to
 * the Onesignal object. visto, sent by the reward handler, writes 1 only if pressed.
 */
using UnityEngine;

public class PelotaGratis: MonoBehaviour
{
    public string nombre;
    bool pressed;
    public void visto()
    {
        if (pressed)
        {
            PlayerPrefs.SetInt(nombre, 1);
            // Clearing pressed means a later reward unlocks nothing until boton is pressed again.
            pressed = false; }
    }
    public void SetName(string name){
        nombre =name;
    }

    public void boton(){
        pressed = true;
        GameObject.Find("Onesignal").SendMessage("boton",SendMessageOptions.DontRequireReceiver);
    }

}
