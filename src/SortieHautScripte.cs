/*
 * An upper exit trigger. It moves the persistent player by (16.25, -70) and loads the next scene
 * by build index, except from build index 11, which goes back to scene 2.
 */
using UnityEngine;

public class SortieHautScripte : MonoBehaviour
{
    public int IndexScene;
    int Scene_A_Charger;
    private GameObject Player;

    // Use this for initialization
    void Start()
    {
	    Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
	{
		
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			IndexScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
			// For example, from index 5 it loads 6, but from 11 it loads 2 instead of 12.
			if (IndexScene == 11)
			{
				Player.transform.Translate(new Vector3(16.25f, -70, 0));
				UnityEngine.SceneManagement.SceneManager.LoadScene(2);
			}
			else
			{
				Scene_A_Charger = IndexScene + 1;
				// The shift is the same in both branches and happens before the load, so the
				// persistent player starts the new scene at the shifted position.
				Player.transform.Translate(new Vector3(16.25f, -70, 0));
				UnityEngine.SceneManagement.SceneManager.LoadScene(Scene_A_Charger);
			}
			
		}
	}
}
