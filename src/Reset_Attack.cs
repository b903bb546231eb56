using UnityEngine;

/// <summary>
/// Attached to an animator state; entering it clears every attack flag so a single key release
/// plays one attack.
/// </summary>
public class Reset_Attack : StateMachineBehaviour
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("AttackUp", false);
		animator.SetBool("AttackDown", false);
		animator.SetBool("AttackRight", false);
		animator.SetBool("AttackLeft", false);
		animator.SetBool("IsAttacking", false);
	}
}
