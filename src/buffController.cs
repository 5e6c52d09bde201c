/*
 * Applies the effect of a collected buff by its numeric ID and spawns new buff pickups at random
 * child marker positions. One instance is kept in a static field, which thisBuff calls on pickup.
 * Effects reach the shooter, camera, player health and spawned skill objects through other static
 * singletons. Collecting the timed shooting buff again restarts its timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buffController : MonoBehaviour
{
    public static buffController _buffController;

    private bool onBuffnow01;

    private Coroutine buff01Coroutine;

    internal bool onBuffnow03;

    private float tPlayerShootspeed;
    private float tplayerbulletSpeed;

    private SpriteRenderer[] buffshuaPos;


    public GameObject buffPerfab;
    public GameObject heiGatefab;

    private GameObject thisheiGate;

    public GameObject fireAndIce;

    private void Awake() 
    {
        // A duplicate destroys only this component, and the rest of Awake still runs on it.
        if(_buffController != null)
        Destroy(this);
        else
        {
            _buffController = this;
        }

        tplayerbulletSpeed = everSkillS.playerbulletSpeed;
        tPlayerShootspeed  = everSkillS.playershootSpeed;
        // Every SpriteRenderer on this object and its children acts as a spawn point.
        buffshuaPos = GetComponentsInChildren<SpriteRenderer>();
    }
    public void runBuff(int myID,Transform myTransform)
    {
        switch (myID)
        {
            case 1:
            // 子弹
            if(onBuffnow01)
            StopCoroutine(buff01Coroutine);
            onBuffnow01 = true;
            buff01Coroutine = StartCoroutine(stopBuff01());
            shoot.skillcanshoot = true;
            break;
            case 2:
            // 火球
            GameObject skillfire = Instantiate(fireAndIce,myTransform.position,Quaternion.identity,eventhings.allbulletS_GameObject.transform);
            // ID 2 makes skillfireAndICE play the flame animation, scale by flameSize, and destroy
            // monsters it collides with for 0.8 s.
            skillfire.GetComponent<skillfireAndICE>().ID = 2;
            FightCamera._fightCamera.Gofozhenping();
            break;
            case 3:
            // 黑洞
            thisheiGate = Instantiate(heiGatefab,myTransform.position,Quaternion.identity);
            FightCamera._fightCamera.goforRotation(true);
            PlayerHP._playerHP.wudi = true;
            break;
            case 4:
            // 冰球
            GameObject skillIce = Instantiate(fireAndIce,myTransform.position,Quaternion.identity,eventhings.allbulletS_GameObject.transform);
            skillIce.GetComponent<skillfireAndICE>().ID = 4;
            FightCamera._fightCamera.Gofozhenping();
            break;
            case 5:
            // 风球
            GameObject heroone = GameObject.Find("HeroForPlayer(Clone)");
            if(heroone!=null)
            heroone.GetComponent<shoot>().ShootTornado();
            break;
            case 6:
            // 冲锋
            eventhings.playercq.SendMessage("Nowcharge");
            if(eventhings.heroTranS.Count > 0)
            {
                foreach( Transform hero in eventhings.heroTranS)
                {
                    hero.SendMessage("Nowcharge");
                }
            }
            break;
        }
    }

    IEnumerator stopBuff01()
    {
        yield return new WaitForSeconds(everSkillS.Skill01timeS);
        shoot.skillcanshoot = false;
        onBuffnow01 = false;
    }

    public void shuaBUFFVoid()
    {
        // The integer Range excludes its upper bound, so ran is a valid index whenever at least
        // one marker exists.
        int ran = UnityEngine.Random.Range(0,buffshuaPos.Length);
        Instantiate(buffPerfab,buffshuaPos[ran].gameObject.transform.position,Quaternion.identity);
    }
}
