using UnityEngine;

/// <summary>
/// Enemy that follows the player like Follower, at half speed, with a longer attack range and three
/// lives instead of two.
/// </summary>
public class Cac_Cos_Behaviour : Follower
{
	float coeff_vitesse = 0.5f;
	// Use this for initialization
	void Start ()
	{
		FollowerStart();
		m_WhoToFollow = GameObject.Find("Player");
		// Scales the randomized speed set by FollowerStart, so this must run after it: about 9 to
		// 11 becomes 4.5 to 5.5.
		m_FollowSpeed *= coeff_vitesse;
		m_AttackRange = 10f;
		vies = 3; //ennemis plus resistants
	}
	
	// Update is called once per frame
	void Update ()
	{
		//rendering
		FollowerUpdate();
		// Clears the injury flag 0.3 s after a hit, so FollowerFixedUpdate resumes chasing.
		if (temps - temps_debut_blessure >= 0.3)
		{
			IsInjured = false;
		}
		
		//Key part
		if (m_LookingLeft)
		{
			animator.SetBool("GoRight", false);
			animator.SetBool("GoLeft", true);
		}
		else
		{
			animator.SetBool("GoRight", true);
			animator.SetBool("GoLeft", false);
		}
	}

	void FixedUpdate ()
	{
		FollowerFixedUpdate();
	}

	//blesser le joueur s'il entre en collision, faire des degats sur le joueur
	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.tag == "Player")
		{
			// Contact alone damages the player; the player's own invincibility window keeps this
			// to one hit per second.
			collider.gameObject.SendMessage("Degat_Coll");
		}

	}
}
