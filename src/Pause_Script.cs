using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause_Script : MonoBehaviour {

    GameObject panneau;
    // Use this for initialization
    void Start ()
    {
        panneau = GameObject.Find("Pause_Panel");
        // Hidden at start; Find must run while the panel is still active, since Find ignores
        // inactive objects.
        panneau.SetActive(false);
        DontDestroyOnLoad(this);
    }
	
	// Update is called once per frame
	public void Update()
    {
        if (Input.GetKey("joystick button 0"))
        {
            Continuer();
        }

        // Quit only works while the pause panel is shown.
        if (Input.GetKey("joystick button 6") && panneau.active)
        {
            Quitter();
        }

    }

    public void setActivePanel(bool isActive) { 
	    panneau.SetActive(isActive);
        // Stops physics and timed motion until Continuer or Quitter restores it.
        Time.timeScale = 0.0f;
    }

    public void Continuer() //FONCTION DE CLIC SUR LE BOUTON CONTINUER
    {
        panneau.SetActive(false);
        Time.timeScale = 1f;
    }

    public void Quitter() //FONCTION DE CLIC SUR LE BOUTON QUITTER
    {
        // Time is reset after requesting the load; the load only happens at the end of the frame,
        // so the order doesn't matter.
        SceneManager.LoadScene(0);
        Time.timeScale = 1;
    }
}
