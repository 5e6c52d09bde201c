/*
 * Animator state behaviour that holds the monster still while its attack state plays and lets it
 * move again when the state exits.
 */
using UnityEngine;

public class MonsterAttackAnim : StateMachineBehaviour {

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        

        // Monster04(Clone) keeps moving during the state, yet the exit handler still sets
        // canMoveMonster true for it.
        if (animator.gameObject.name == "Monster04(Clone)")
        {
            return;
        }
        animator.gameObject.GetComponent<MonsterMove>().canMoveMonster = false;

    }
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.GetComponent<MonsterMove>().canMoveMonster = true;

        float myDistance = animator.gameObject.GetComponent<MonsterAnim>().myDistance;
        if (Vector2.Distance(animator.gameObject.transform.position, eventhings.playerPos) < myDistance)
        {
            return;
        }
        else
        {
            return;
        }
    }
}
