/*
 * Sets IsAttacking on entering its state, which Player_Behaviour1.attack checks.
 */
using UnityEngine;

public class isattacking : StateMachineBehaviour
{

	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("IsAttacking", true);
	}
}
