using UnityEngine;
using System;

/// <summary>
/// Shared chase, detour and damage logic for enemies; subclasses call the Follower* methods from
/// their own Unity callbacks.
/// </summary>
public class Follower : MonoBehaviour
{
	
	public GameObject m_WhoToFollow;
	public Animator animator;
	private Rigidbody2D m_RBody;
	public float m_FollowSpeed;
	private bool m_TargetDetected;
	public bool m_LookingLeft;
	
	//TRI
	private SpriteRenderer SpriteRdr;
	private bool contourn;
	private bool contourn_actif;
	private Transform m_transform;
	private int sortingOrder;
	public bool IsInjured;
	public float temps;
	private float temps_contourn;
	public float temps_debut_blessure;
	public GameObject leloot;
	private AudioSource attack_music;
	private Vector3 pos_fol;
	private Vector3 vel_fol;
	
	/// <summary>
	/// Each enemy creates its own Random; instances created in the same tick may share a seed and
	/// speed.
	/// </summary>
	System.Random rand = new System.Random();
	private float m_StopUnderDistance = 5f;
	public float m_DetectionRange = 50f;
	public float m_AttackRange = 5f;
	/// <summary>
	/// The right axis, a unit vector (0.966² + 0.259² ≈ 1) tilted about 15 degrees; its dot product
	/// with the direction to the player decides facing.
	/// </summary>
	Vector2 RightVector = new Vector2(0.966f, 0.259f);
	public int vies = 2;
	public void FollowerStart()
	{
		// Get rigidbody
		m_FollowSpeed = 10f;
		// Adds up to ±10 % so a group doesn't move in lockstep: 10 becomes between 9 and 11.
		m_FollowSpeed += 0.1f * m_FollowSpeed * (2f * (float) rand.NextDouble() - 1f) ;
		m_RBody = GetComponent<Rigidbody2D>();
		animator = GetComponent<Animator>();
		SpriteRdr = GetComponent<SpriteRenderer>();
		m_transform = GetComponent<Transform>();
		attack_music = GetComponent<AudioSource>();
		pos_fol = transform.position;
	}

	public void FollowerUpdate()
	{

		temps+=Time.deltaTime;
		// Lower on screen draws on top: y = 1.25 gives order -125.
		SpriteRdr.sortingOrder = (int) Math.Round(-100f * m_transform.position.y);
		if (IsInjured && temps - temps_debut_blessure >= 5)
		{
		}
	}

	public void FollowerFixedUpdate()
	{
		if (m_WhoToFollow != null && !IsInjured)
		{
			// dtp holds the same vector and keeps its length after the later normalize.
			Vector2 toward_player = m_WhoToFollow.transform.position - transform.position;
			Vector2 dtp = m_WhoToFollow.transform.position - transform.position;
			if (toward_player.magnitude < m_DetectionRange)
			{
				m_TargetDetected = true;
				animator.SetBool("IsChasing", true);
			}
			//choix d'un chemin => si ennemi bloquer depuis tro longtemps
			//on modif un peu laltitude de l'ennemis et il change de direction
			//on pred le truc perpendiculaire

			if (dtp.magnitude > m_AttackRange)
			{
				// Checks once per second whether the enemy moved under 0.1 since the last sample;
				// if so it starts a detour.
				if (temps - temps_contourn > 1)
				{
					if ((transform.position - pos_fol).magnitude < 0.1 && !contourn) //si l'ennemi ne bouge plus on lance le contourn
					{
						contourn = true;
						temps_contourn = temps;
					}
					//il ne faut pas qu'en contounant il change tout le temps de direction donc on sauveagarde la valeur de v justete avant le block
					else
					{
						vel_fol = m_RBody.velocity;
						pos_fol = transform.position;
					}
				}

				if (contourn) //contourn activer et on continue sur la trjectoire 
				{
					if (m_RBody.velocity.magnitude < m_FollowSpeed / 2)
					{
						// Rotates the last free velocity by 90 degrees to slide sideways around an
						// obstacle.
						m_RBody.velocity = new Vector3(-vel_fol.y, vel_fol.x, 0.0f);
						contourn_actif = vel_fol.magnitude > 0;
					}
				}
			}

			// A detour lasts 2 s from its start.
			if (contourn && temps - temps_contourn > 2) //on desactive le contourn s'il a deja contourner
			{
				contourn = false;
				contourn_actif = false;
			}
			// Chases whenever the player is detected and over 5 units away, but keeps the sideways
			// velocity of a detour while it lasts.
			if (m_TargetDetected && toward_player.magnitude > m_StopUnderDistance)
			{
				toward_player.Normalize();
				if (!contourn_actif)
				{
					m_RBody.velocity = m_FollowSpeed * toward_player;
				}
				if (Vector2.Dot(toward_player, RightVector) < 0f)
				{
					m_LookingLeft = true;
				}
				else
				{
					m_LookingLeft = false;
				}
			}
			else
			{
				m_RBody.velocity = new Vector2(0f, 0f);
			}
			if (dtp.magnitude < m_AttackRange)
			{
				// Runs every physics step while in range, so the damage message repeats; the player's
				// invincibility limits the actual hits. The sound restarts only once it has ended.
				if (!attack_music.isPlaying)
				{
					attack_music.Play();
				}

				if (animator.GetBool("GoLeft"))
				{
					animator.SetBool("AttackLeft", true);
					m_WhoToFollow.SendMessage("Degat_Coll");
				}
				else if (animator.GetBool("GoRight"))
				{
					animator.SetBool("AttackRight", true);
					m_WhoToFollow.SendMessage("Degat_Coll");
				}
			}
		}
		else if (!IsInjured)
		{
			// Stops the enemy when it has no target; an injured enemy keeps its knockback
			// velocity.
			m_RBody.velocity = new Vector2(0f, 0f);
		}

	}
	
	//Blesser
	void Degat_Hit(int degats)
	{

		// Ignores hits while injured; subclasses clear IsInjured after 0.3 s.
		if (!IsInjured)
		{
			IsInjured = true;
			Debug.Log("testetetet");
			Vector2 normal = this.m_WhoToFollow.transform.position - this.transform.position;
			normal.Normalize();
			vies -= degats;	
			// Knockback: 20 units per second directly away from the target; it ends any detour.
			m_RBody.velocity = -20 * normal;
			contourn_actif = false;
			if (vies <= 0)
			{
				Destroy(this.gameObject);
			}
			// Not reached usefully after Destroy, which only takes effect at the end of the frame.
			temps_debut_blessure = temps;
		}

	}
}
