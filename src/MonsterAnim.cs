/*
 * Feeds the player's offset to this object's Animator each frame and mirrors the object toward the
 * player while canDoAnim is set; it also sets canAttack whenever the player is within myDistance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterAnim : MonoBehaviour
{
    Animator myAnimator;

    internal bool canDoAnim = false;
    internal float myDistance;

    private void Awake()
    {
        myAnimator = GetComponent<Animator>();
    }

    private void Update()
    {
        if(canDoAnim)
        {
            myAnimator.SetFloat("x", eventhings.playerPos.x - transform.position.x);
            myAnimator.SetFloat("y", eventhings.playerPos.y - transform.position.y);
            
            // A player to the left gives a 180° Y rotation, which mirrors the object.
            if(eventhings.playerPos.x - transform.position.x < 0f)
            {
                transform.rotation = Quaternion.Euler(0f,180f,0f);
            }else
            {
                transform.rotation = Quaternion.Euler(0f,0f,0f);
            }
        }
       
        // Runs whether or not canDoAnim is set; with myDistance at its default 0 the test is never
        // true.
        if (Vector2.Distance(transform.position,eventhings.playerPos) < myDistance)
        {
            myAnimator.SetBool("canAttack", true);
        }
        else
        {
            myAnimator.SetBool("canAttack", false);
        }
        
    }
}
