/*
 * Hands this object's Animator to the parent MonHP as its second animator.
 */
using UnityEngine;

public class cced2 : MonoBehaviour
{
    private void Awake()
    {
        if (GetComponentInParent<MonHP>())
        {
            GetComponentInParent<MonHP>().myAnim2 = GetComponent<Animator>();
        }
    }
    
}
