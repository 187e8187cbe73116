using UnityEngine;

public class PelotaGratis: MonoBehaviour
{
    public string nombre;
    bool presed;
    public void visto()
    {
        if (presed)
        {
            PlayerPrefs.SetInt(nombre, 1);
            presed = false; }
    }
    public void SetName(string name){
        nombre =name;
    }

    public void boton(){
        presed = true;
        GameObject.Find("Onesignal").SendMessage("boton",SendMessageOptions.DontRequireReceiver);
    }

}
