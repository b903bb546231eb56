using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Room data read by RoomManagement for saving.
/// </summary>
public class Room : MonoBehaviour {

    //Must be attached to ROOM!

    //0 symbole l'entree 1 une porte =>difference graphique a faire
    public int m_entree_sortie;

    public int m_RoomNumber;
    private RoomManagement RM;
    private GameObject Player;
    // Use this for initialization
    void Start ()
    {
	    //randomize juste pour le debug
	    m_entree_sortie = Random.Range(1,3);
	    RM = GetComponent<RoomManagement>();
	    Player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void SortieDuJoueur()
	{
		Debug.Log("chgmtdesalle");
		// Saved before the load so the state of the room being left is written.
		RM.SaveRoom();
		LevelManager.LoadLevel("scenedev2");
		// LoadScene completes at the end of the frame, so the move and spawn happen in the current
		// scene; the player survives through DontDestroyOnLoad.
		Player.transform.Translate(new Vector3(-10, 0, 0));
		Instantiate(Player.GetComponent<Player_Behaviour1>().SalleT2);
		Debug.Log("done");
	}
}
