/*
 * Deals the tornado skill's damage once to each Monster-tagged collider that enters this object's
 * trigger.
 */
using UnityEngine;

public class SKill06_playerhitMon : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag=="Monster")
        {
            collision.GetComponent<MonHP>().Hpless(everSkillS.tornadoAttPoint);
        }
    }
}
