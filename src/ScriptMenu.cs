using UnityEngine;
using UnityEngine.SceneManagement; //A AJOUTÉ SI ON VEUT UTILISER LE CHARGEMENT DE SCENE

/// <summary>
/// Start menu. Destroys objects kept alive by DontDestroyOnLoad so a new run starts fresh.
/// </summary>
public class ScriptMenu : MonoBehaviour
{
    GameObject panneau_pause;
    GameObject panneau_vie;
    GameObject player;
    // Use this for initialization
    void Start()
    {
        panneau_pause = GameObject.Find("Pause_Panel");
        panneau_vie = GameObject.Find("Canvas_Barre_de_Vie");
        player = GameObject.Find("Player");
        
        // Find returns null when the object is absent, as on the first launch; Destroy then does
        // nothing.
        Destroy(panneau_pause);
        Destroy(panneau_vie);
        Destroy(player);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey fires every frame while held, so LoadScene may be requested several times.
        if (Input.GetKey("joystick button 7"))
        {
            Commencer();           
        }

        if (Input.GetKey("joystick button 6"))
        {
            Quitter();
        }

    }

    public void Commencer() //FONCTION DE CLIC SUR LE BOUTON COMMENCER
    {
        // Restores time in case the previous run quit from a paused state.
        Time.timeScale = 1;
        SceneManager.LoadScene(1); //FAUT RENTRER L INDICE DE LA SCENE QUE L ON VEUT DANS LE BUILD 
    }

    public void Quitter() //FONCTION DE CLIC SUR LE BOUTON QUITTER
    {
        Application.Quit();
    }
}
