/*
 * A short-lived gate that spawns a scaled, animated child at its own position and hands its spawn
 * point to the MonHP of each object entering its trigger. After 2.8 s it stops taking new entries,
 * and 0.7 s later it calls goforRotation(false) on the fight camera, clears the player's wudi flag
 * and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GateKillMons : MonoBehaviour
{
    /// <summary>
    /// 多长时间消亡
    /// </summary>
    public float mylifeTime;
    /// <summary>
    /// 出生点
    /// </summary>
    Vector2 myStartPos;
    public GameObject mySpine;
    private void Awake()
    {
        mylifeTime = everSkillS.heiGateTime;
        // Stored once in Awake, so later movement of the gate does not change the point handed to
        // monsters.
        myStartPos = transform.position;
        GameObject mylocat = Instantiate(mySpine, transform.position, Quaternion.identity, transform);
        mylocat.transform.localScale *= everSkillS.blackholeSize;
        mylocat.GetComponent<Animator>().SetTrigger("blackhole");

        StartCoroutine(desME());
    }

    IEnumerator desME()
    {
        yield return new WaitForSeconds(2.8f);

        GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.7f);
        FightCamera._fightCamera.goforRotation(false);
        PlayerHP._playerHP.wudi = false;
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.gameObject.GetComponent<MonHP>().startONheidong(myStartPos);
    }
}
