/*
 * Plays a death animation chosen by id and removes its object three seconds after it wakes.
 */
using UnityEngine;

public class MonDeadeffect : MonoBehaviour
{
    Animator myanimator;
    private void Awake()
    {
        myanimator = GetComponent<Animator>();
        Destroy(gameObject, 3f);
    }

    internal void DeadAnim(int id)
    {
        // Ids 1–3 fire the blue, green or purple trigger; any other id plays nothing.
        switch (id)
        {
            case 1:
                myanimator.SetTrigger("blue");
                break;
            case 2:
                myanimator.SetTrigger("green");
                break;
            case 3:
                myanimator.SetTrigger("purple");
                break;
            default:
                break;
        }
    }
}
