/*
 * A melee enemy built on Follower's chasing and attacking. It clears its injury state after 0.3
 * seconds and mirrors the facing into the GoLeft and GoRight flags, except while IsAttacking is
 * true.
 */
using UnityEngine;

public class Ennemi_Cac_Behaviour : Follower
{


	// Use this for initialization
	void Start ()
	{
		animator = gameObject.GetComponent<Animator>();
		FollowerStart();
		m_WhoToFollow = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update ()
	{
		FollowerUpdate();
		// FollowerUpdate advances temps first, so this check sees the current frame's time.
		if (temps - temps_debut_blessure >= 0.3)
		{
			IsInjured = false;
		}
		
		// While an attack plays, the facing flags stay as reset_ennemy left them.
		if (m_LookingLeft && !animator.GetBool("IsAttacking"))
		{
			animator.SetBool("GoRight", false);
			animator.SetBool("GoLeft", true);
		}
		else if (!animator.GetBool("IsAttacking"))
		{
			animator.SetBool("GoRight", true);
			animator.SetBool("GoLeft", false);
		}
	}

	void FixedUpdate()
	{
		FollowerFixedUpdate();
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
	}
}
