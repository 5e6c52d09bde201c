/*
 * Applies burn and freeze hits to a monster. Each deals a small amount of damage through MonHP,
 * spawns an effect object, and ignores repeats while its own flag is set.
 */
using System.Collections;
using UnityEngine;

public class MonsterSdebuff : MonoBehaviour
{
    public GameObject myOnIceAoe,myOnFireAoe;

    private bool iminFireBullet;


    public void OnIceAoe()
    {
        StartCoroutine(StartOnIcebullet());
    }
    public void OnFireAoe()
    {
        StartCoroutine(StartOnFirebullet());
    }


    IEnumerator StartOnFirebullet()
    {
        if (!iminFireBullet)
        {
            // Burn deals 3 and spawns a fire aoe aimed at this monster; further burns are ignored
            // for 0.1 s.
            GetComponent<MonHP>().Hpless(3);
            iminFireBullet = true;
            GameObject GA = Instantiate(myOnFireAoe, transform.position, Quaternion.identity);
            GA.GetComponent<aoe_bullet>().aoeID = 4;
            GA.GetComponent<aoe_bullet>().targetMon = transform;
            yield return new WaitForSeconds(0.1f);
            iminFireBullet = false;
        }
    }

    private bool iminiceBullet;
    IEnumerator StartOnIcebullet()
    {
        if (!iminiceBullet)
        {
            GetComponent<MonHP>().Hpless(1);
            iminiceBullet = true;
            Instantiate(myOnIceAoe, transform).GetComponent<skillfireAndICE>().ID = 7;
            // The flag allows one freeze at a time, so each multiply is matched by one divide; a
            // factor of 0.5 takes speed from 1 to 0.5 and back to 1.
            GetComponent<MonsterMove>().icelessSpeed *= everSkillS.playershoot02ICESpeedless;
            yield return new WaitForSeconds(everSkillS.playershoot02ICESpeedlessTime);
            GetComponent<MonsterMove>().icelessSpeed /= everSkillS.playershoot02ICESpeedless;
            iminiceBullet = false;
        }   
    }
    
}
