/*
 * On entering its state, this clears the enemy's attack and facing flags and marks it as
 * attacking, which freezes Ennemi_Cac_Behaviour's facing updates.
 */
using UnityEngine;

public class reset_ennemy : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("AttackRight", false);
		animator.SetBool("AttackLeft", false);
		animator.SetBool("GoLeft", false);
		animator.SetBool("GoRight", false);
		animator.SetBool("IsAttacking", true);
	}

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Lets the facing logic run again once the state ends.
		animator.SetBool("IsAttacking", false);
	}
}
