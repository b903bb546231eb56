using UnityEngine;

public class coin_script : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Pickup: removed when the player touches it; nothing is counted.
        if (collider.tag == "Player")
        {
            Debug.Log("Coin !");
            Destroy(gameObject);
        }
    }
}
