using UnityEngine;


/// <summary>
/// Exit trigger; tells the parent room that the player has left.
/// </summary>
public class Sortie_niveau : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag == "Player")
		{
			// The parent must have a SortieDuJoueur receiver, otherwise SendMessage logs an error.
			transform.parent.SendMessage("SortieDuJoueur");
		}
		
	}
}
