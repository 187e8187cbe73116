/*
 * Fills this object's Text with saved PlayerPrefs statistics chosen by the inspector flags;
 * refresh runs on Start and can be called again. Each enabled flag overwrites the text, so when
 * several are set the last one checked in refresh wins. In the Infinite scene every refresh also
 * increments the play counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Stats : MonoBehaviour
{
    public Text texto;
    public bool total,mejorPuntuacion,puntuacionMedia,totalgemas,totalpelotas,totalcanciones,totalcarreteras;
    // Start is called before the first frame update
    void Start()
    {
        refresh();
    }

    public void refresh()
    {        
        if (SceneManager.GetActiveScene().name == "Infinite")
        {
            // Each call in that scene counts one more play, including the one from Start.
            PlayerPrefs.SetInt("NumeroDeVecesJugado", PlayerPrefs.GetInt("NumeroDeVecesJugado") + 1);  //refrescar el numero de veces jugado
        }
        if (total == true)
        {
            texto = gameObject.GetComponent<Text>();
            texto.text = PlayerPrefs.GetInt("PuntuacionTotal").ToString();
        }
        if (mejorPuntuacion == true)
        {
            texto = gameObject.GetComponent<Text>();
            texto.text = PlayerPrefs.GetInt("MejorPuntuacion").ToString();
        }
        if (puntuacionMedia == true)
        {
            texto = gameObject.GetComponent<Text>();
            int vecesJugado = PlayerPrefs.GetInt("NumeroDeVecesJugado");
            // Integer division: a total of 250 over 3 plays shows 83, and zero plays shows 0
            // instead of dividing.
            texto.text = (vecesJugado != 0 ? PlayerPrefs.GetInt("PuntuacionTotal")/vecesJugado : 0).ToString();
        }
        if (totalgemas == true)
        {
            texto = gameObject.GetComponent<Text>();
            texto.text = PlayerPrefs.GetInt("TotalPoints").ToString();
        }
        if (totalpelotas == true)
        {
            int count = 0;
            texto = gameObject.GetComponent<Text>();
            // Counts how many of keys 0 through 49 hold a nonzero value, since unset keys read as
            // 0.
            for (int i = 0; i < 50; i++)
            {
                if (PlayerPrefs.GetInt("Bola" + i) != 0)
                    count++;
            }
            texto.text = count.ToString();
        }
        if (totalcarreteras == true)
        {
            int count = 0;
            texto = gameObject.GetComponent<Text>();
            // Same 50-key count as above, for this prefix.
            for (int i = 0; i < 50; i++)
            {
                if (PlayerPrefs.GetInt("road" + i) != 0)
                    count++;
            }
            texto.text = count.ToString();
        }
        if (totalcanciones == true)
        {
            int count = 0;
            texto = gameObject.GetComponent<Text>();
            for (int i = 0; i < 50; i++)
            {
                if (PlayerPrefs.GetInt("Cancion" + i) != 0)
                    count++;
            }
            texto.text = count.ToString();
        }
    }
}
