/*
 * Destroys the animated object when its animator leaves this state.
 */
using UnityEngine;

public class MonDeadAnimDes : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Destroy(animator.gameObject);
    }
}
