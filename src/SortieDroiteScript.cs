/*
 * When a collider tagged Player enters this trigger, it shifts the persistent player by (-138,
 * -20.5) and loads the scene whose build index follows the active one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SortieDroiteScript : MonoBehaviour
{
    public int IndexScene;
    int Scene_A_Charger;
    private GameObject Player;
    // Use this for initialization
    void Start () {
		Player = GameObject.Find("Player");
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
	        IndexScene = SceneManager.GetActiveScene().buildIndex;
	        Scene_A_Charger = IndexScene + 1;
	        // The player is moved before the load and kept by DontDestroyOnLoad, so it starts the
	        // next scene at the shifted position.
	        Player.transform.Translate(new Vector3(-138, -20.5f, 0));
            SceneManager.LoadScene(Scene_A_Charger);

        }
    }
}
