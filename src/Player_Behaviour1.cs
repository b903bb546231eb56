/*
 * Controls the player. Update turns keyboard and gamepad input into Animator bools and handles
 * pausing, attacks and the injury timer. FixedUpdate then sets the Rigidbody2D velocity from the
 * current Animator state, so movement follows the controller's transitions. Enemies deal damage by
 * sending Degat_Coll, which starts one second of invincibility at half speed. Attacks send
 * Degat_Hit to nearby objects tagged Ennemy, and print_life feeds CanvasBDVScript's bar.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds the base stats. life is the maximum used as the print_life denominator, and attack_deg is
/// truncated to an int before it is sent as damage.
/// </summary>
public class Player_Behaviour1Data
{
    public float speed = 40.0f;
    public float life = 5.0f;
    public float speed_attack = 1.0f;
    public float attack_deg = 1.0f;
}

public class Player_Behaviour1 : MonoBehaviour
{
    // Variable de l'ordre de rendering du player
    private SpriteRenderer SpriteRdr;
    private Transform m_transform;
    private int sortingOrder;

    //Animations
    Animator animator;

    // GameObject
    public GameObject SalleT1;
    /// <summary>
    /// Room.SortieDuJoueur instantiates this prefab after it loads the next scene.
    /// </summary>
    public GameObject SalleT2;
    
    //Speed
    public Player_Behaviour1Data carac = new Player_Behaviour1Data();
    /// <summary>
    /// Working copies of the stats. real_speed is halved on a hit and doubled back when
    /// invincibility ends, and real_life loses 1 per hit.
    /// </summary>
    float real_speed;
    float real_life;
    /// <summary>
    /// Life as a fraction from 0 to 1, recomputed every frame.
    /// </summary>
    public float print_life;
    
    //Physics
    Rigidbody2D rg2d;
    /// <summary>
    /// This canvas must carry a Pause_Script, because Update pauses through it.
    /// </summary>
    public Canvas canvas;

    // invincibilité aprés un coup reçu
    private bool isInjured;
    /// <summary>
    /// Sums Time.deltaTime, so this clock stops while Time.timeScale is 0, and pausing also freezes
    /// the invincibility countdown.
    /// </summary>
    private float temps;
    private float temps_debut_blessure;

    //Sound
    AudioSource attack_music;

    private int NiveauActuel;
    
    //Hash
    int hash_Stay_Right = Animator.StringToHash("Stand_Right");
    int hash_Stay_Left = Animator.StringToHash("Stand_Left");

    /// <summary>
    /// These hashes, together with the two stand hashes above, are matched against shortNameHash.
    /// Each string must exactly match a state name in the controller, or that state never moves the
    /// player.
    /// </summary>
    int hash_Right = Animator.StringToHash("Go_Right");
    int hash_Left = Animator.StringToHash("Go_Left");
    int hash_Up = Animator.StringToHash("Go_Up");
    int hash_Down = Animator.StringToHash("Go_Down");

    int hash_UpLeft = Animator.StringToHash("Go_UpLeft");
    int hash_DownLeft = Animator.StringToHash("Go_DownLeft");
    int hash_UpRight = Animator.StringToHash("Go_UpRight");
    int hash_DownRight = Animator.StringToHash("Go_DownRight");
	
    int hash_AttackRight = Animator.StringToHash("Attack_Right");
    int hash_AttackLeft = Animator.StringToHash("Attack_Left");
    int hash_AttackUp = Animator.StringToHash("Attack_Up");
    int hash_AttackDown = Animator.StringToHash("Attack_Down");
    // Use this for initialization
    void Start()
    {
        // These copies are taken once. Later changes to carac only affect the print_life
        // denominator.
        real_speed = carac.speed;
        real_life = carac.life;

        animator = GetComponent<Animator>();
        rg2d = GetComponent<Rigidbody2D>();
        SpriteRdr = GetComponent<SpriteRenderer>();
        m_transform = GetComponent<Transform>();
        // Keeps the player through scene loads. The exit triggers move it before loading the next
        // scene, and ScriptMenu destroys it when the menu starts.
        DontDestroyOnLoad(this);
        // The first AudioSource on the object plays the attack sound.
        attack_music = GetComponents<AudioSource>()[0];
    }

    void FixedUpdate()
    {
        //------------------------------------------------------
        //-------------------AXE horizontal---------------------
        //------------------------------------------------------
        AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        // Only the current state of layer 0 is checked. In any state not listed below, this method
        // leaves the velocity unchanged.
        if (stateInfo.shortNameHash == hash_Left)
        {
            // For example, at real_speed 40 the player moves left at 40 units per second, or at 20
            // while injured.
            rg2d.velocity = new Vector2(- real_speed, 0f);
        }
        
        if (stateInfo.shortNameHash == hash_Right)
        {
            rg2d.velocity = new Vector2(real_speed, 0f);
        }
        
        //------------------------------------------------------
        //-------------------AXE vertical---------------------
        //------------------------------------------------------
        
        if (stateInfo.shortNameHash == hash_Up)
        {
            // The vertical axis is tilted about 15 degrees, like Follower.RightVector; (-0.259,
            // 0.966) has length 1, so speed stays real_speed.
            rg2d.velocity = new Vector2(- 0.259f * real_speed, 0.966f * real_speed); 
        }
        if (stateInfo.shortNameHash == hash_Down)
        {
            rg2d.velocity = new Vector2(0.259f * real_speed, - 0.966f * real_speed); 
        }
        
        //------------------------------------------------------
        //---------------------AXE diagonale--------------------
        //------------------------------------------------------
        
        if (stateInfo.shortNameHash == hash_UpLeft)
        {
            // At real_speed 40 this gives a velocity of (-35.6, 27.32).
            rg2d.velocity = new Vector2(- 0.89f * real_speed, 0.683f * real_speed); 
        }
        if (stateInfo.shortNameHash == hash_DownLeft)
        {
            rg2d.velocity = new Vector2(- 0.524f * real_speed, - 0.683f * real_speed); 
        }
        if (stateInfo.shortNameHash == hash_UpRight)
        {
            rg2d.velocity = new Vector2(0.524f * real_speed, 0.683f * real_speed);
        }
        if (stateInfo.shortNameHash == hash_DownRight)
        {
            rg2d.velocity = new Vector2(0.89f * real_speed, - 0.683f * real_speed);
        }
        
        //------------------------------------------------------
        //--------------AXE hypothétique stand ?----------------
        //------------------------------------------------------
        
        if (stateInfo.shortNameHash == hash_Stay_Left)
        {
            
            // Standing states stop the body at once instead of leaving any velocity from the
            // previous state.
            rg2d.velocity = new Vector2(0.0f, 0f);
        }
        
        if (stateInfo.shortNameHash == hash_Stay_Right)
        {
            rg2d.velocity = new Vector2(0.0f, 0f);
        }
        
        //------------------------------------------------------
        //-----------------Attaquer dans ces cas 4--------------
        //------------------------------------------------------
        
        if (stateInfo.shortNameHash == hash_AttackRight || stateInfo.shortNameHash == hash_AttackDown|| 
            stateInfo.shortNameHash == hash_AttackLeft || stateInfo.shortNameHash == hash_AttackUp)
        {
            // The player stays in place for the whole attack animation.
            rg2d.velocity = new Vector2(0.0f, 0f);
        }

        



    }

    // Update is called once per frame
    void Update()
    {
        
        
        temps += Time.deltaTime;
        
        // For example, a real_life of 3 out of a carac.life of 5 gives 0.6.
        print_life = real_life/carac.life;

        // Pausing returns early, so no attack, movement-flag or injury-timer code runs on frames
        // where Space or button 7 is held.
        if (Input.GetKey(KeyCode.Space) || Input.GetKey("joystick button 7"))
        {
            canvas.GetComponent<Pause_Script>().setActivePanel(true);
            return;
        }

        // For example, speed goes from 40 to 20 on a hit and back to 40 here, one second of temps
        // later.
        if (isInjured && temps - temps_debut_blessure >= 1)
        {
            isInjured = false;
            real_speed *= 2;
            Debug.Log("not anymore ! :D");
        }
        // Attacks fire on key release, so holding an arrow does not repeat them. Each one places
        // the hit area 6 units out on its side.
        if (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp("joystick button 3"))
        {
            animator.SetBool("AttackUp", true);
            Vector3 pos_joueur = transform.position + new Vector3(0.0f, 6.0f, 0.0f);
            attack(pos_joueur);
        }
		
        if (Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp("joystick button 0"))
        {
            animator.SetBool("AttackDown", true);
            Vector3 pos_joueur = transform.position + new Vector3(0.0f, -6.0f, 0.0f);
            attack(pos_joueur);
        }
		
        if (Input.GetKeyUp(KeyCode.RightArrow) || Input.GetKeyUp("joystick button 1"))
        {
            animator.SetBool("AttackRight", true);
            Vector3 pos_joueur = transform.position + new Vector3(6.0f, 0.0f, 0.0f);
            attack(pos_joueur);
        }
		
        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp("joystick button 2"))
        {
            animator.SetBool("AttackLeft", true);
            Vector3 pos_joueur = transform.position + new Vector3(-6.0f, 0.0f, 0.0f);
            attack(pos_joueur);
        }

        //Ne plus bouger horizontalement
        if (!animator.GetBool("GoLeft") && (Input.GetKey(KeyCode.Q) || Input.GetAxis("Horizontal") < 0))
        {
            // Each Go flag is set while its key or axis direction is active and cleared only once
            // both are released. Because the current value is checked first, SetBool runs only on
            // a change. Z, Q, S and D are the AZERTY positions of WASD.
            animator.SetBool("GoLeft", true);
        } else if (animator.GetBool("GoLeft") && !Input.GetKey(KeyCode.Q) && !(Input.GetAxis("Horizontal") < 0))
        {
            animator.SetBool("GoLeft", false);
        }

        // GoLeft and GoRight can both be true at once. The Animator Controller's transitions
        // decide which state then plays.
        if (!animator.GetBool("GoRight") && (Input.GetKey(KeyCode.D) || Input.GetAxis("Horizontal") > 0))
        {
            animator.SetBool("GoRight", true);
        }
        else if (animator.GetBool("GoRight") && !Input.GetKey(KeyCode.D) && !(Input.GetAxis("Horizontal") > 0))
        {
            animator.SetBool("GoRight", false);
        }
 
        //Ne plus bouger verticalement
        if (!animator.GetBool("GoUp") && (Input.GetKey(KeyCode.Z) || Input.GetAxis("Vertical") > 0))
        {
            animator.SetBool("GoUp", true);
        }
        else if (animator.GetBool("GoUp") && !Input.GetKey(KeyCode.Z) && !(Input.GetAxis("Vertical") > 0))
        {
            animator.SetBool("GoUp", false);
        }

        if (!animator.GetBool("GoDown") && (Input.GetKey(KeyCode.S) || Input.GetAxis("Vertical") < 0))
        {
            animator.SetBool("GoDown", true);
        }
        else if (animator.GetBool("GoDown") && !Input.GetKey(KeyCode.S) && !(Input.GetAxis("Vertical") < 0))
        {
            animator.SetBool("GoDown", false);
        }
        
        // Lower objects (smaller y) get a higher sortingOrder and are drawn in front. For example,
        // y = 1.5 gives -150 and y = -2 gives 200. Follower uses the same formula, so enemies and
        // the player sort together.
        SpriteRdr.sortingOrder = (int) Math.Round(-100f * m_transform.position.y);
    }

    void Sortie()
    {
        Debug.Log("Je me barre ! hahahaha !");
    }
    
    /// <summary>
    /// Enemies reach this through SendMessage. While isInjured is set, further hits are ignored, so
    /// contact damage sent every physics step costs at most one life per second.
    /// </summary>
    void Degat_Coll()
    {
        if (!isInjured)
        {
            isInjured = true;
            Debug.Log("Damned ! I'm hurt !");
            temps_debut_blessure = temps;
            real_life -= 1;
            // Halves speed for the invincibility period; Update doubles it back afterwards.
            real_speed /= 2;

            // At zero life, death() on the object tagged "Constant" plays the death sound and stops
            // the music, and the menu scene 0 is loaded.
            if (real_life <= 0)
            {
                GameObject g = GameObject.FindGameObjectWithTag("Constant");
                g.SendMessage("death");
                UnityEngine.SceneManagement.SceneManager.LoadScene(0);
            }
        }
    }

    /// <summary>
    /// area is the hit centre. Every object tagged Ennemy within 10 units of it in x and y gets
    /// Degat_Hit, so the reach extends up to 16 units on the attack side. The attack is skipped
    /// while IsAttacking is true, which isattacking sets and Reset_Attack clears.
    /// </summary>
    void attack(Vector3 area)
    {
        if (!animator.GetBool("IsAttacking"))
        {
            attack_music.Play();
            GameObject[] gos = GameObject.FindGameObjectsWithTag("Ennemy");

            if (gos.GetLength(0) != 0)
            {
                for (int i = 0; i < gos.GetLength(0); i++)
                {
                    // The Vector2 cast drops z from the distance. For example, with area at (6,
                    // 0), an enemy at (20, 0) is 14 away and missed, while one at (14, 3) is about
                    // 8.5 away and hit.
                    if (((Vector2)(gos[i].transform.position - area)).magnitude < 10f)
                    {
                        // Damage is (int)carac.attack_deg, which is 1 by default.
                        gos[i].SendMessage("Degat_Hit",(int) carac.attack_deg);
                        Debug.Log("j'attaque");
                    }
                }
            }
        }
    }
}
