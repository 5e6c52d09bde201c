/*
 * Creates a wandering buff pickup whose effect ID is chosen at random from the skills unlocked in
 * PlayerPrefs, and shows the matching sprite. Awake adds the pickup to GamepLevel's buff count,
 * which OnDestroy decrements. It also schedules the lifetime, may destroy the pickup at random,
 * and starts a pulse, periodic random turns and an aura effect. Touching the collider named
 * Getbuff passes the ID to buffController and removes the pickup; touching a buffwall turns it
 * toward the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class thisBuff : MonoBehaviour
{
    public int myID;
    private SpriteRenderer mySpriteRenderer;

    public Sprite SPshootsprite01;
    public Sprite SPshootsprite02;
    public Sprite SPshootsprite03;
    public Sprite SPshootsprite04;
    public Sprite SPshootsprite05;
    public Sprite SPshootsprite06;
    public GameObject mySprite;

    private bool IcanMove;

    public GameObject di;
    public GameObject kuang;
    private GameObject mydi;
    private GameObject mykuang;
    
    // 灵光 存在时间
    private float kuangShow = 2;

    private void Awake() 
    {
        // The count is paired with the decrement in OnDestroy, so it stays balanced even when
        // Awake destroys the pickup.
        GamepLevel._gamepLevel.allbuffS++;

        mySpriteRenderer = mySprite.GetComponent<SpriteRenderer>();
        Destroy(gameObject,eventhings.buffdestroyTime);

        List<int> ZongshuHuode = new List<int>();
        // ID 2 is always added, so the list is never empty and the random index below is always
        // valid.
        ZongshuHuode.Add(2);

        if(PlayerPrefs.GetInt("冰冻") == 1)
        ZongshuHuode.Add(4);  
        if(PlayerPrefs.GetInt("风球") == 1)
        ZongshuHuode.Add(5);  
        if(PlayerPrefs.GetInt("射击") == 1)
        ZongshuHuode.Add(1);    
        if(PlayerPrefs.GetInt("黑洞") == 1)
        ZongshuHuode.Add(3);
        if(PlayerPrefs.GetInt("冲锋") == 1)
        ZongshuHuode.Add(6);

        // Each available ID is equally likely; with nothing unlocked, myID is always 2.
        myID = ZongshuHuode[Random.Range(0,ZongshuHuode.Count)];

        // 随机销毁buff
        if(Random.Range(0,ZongshuHuode.Count+1) == 0)
        Destroy(gameObject);
        if(Random.Range(0,ZongshuHuode.Count+1) == 0)
        Destroy(gameObject);

        /*
        1 : 射击
        2 : 红球
        3 : 黑洞
        4 : 蓝球
        5 : 绿球
        6. 冲锋
        */
        switch(myID)
        {
            case 1:
            mySpriteRenderer.sprite = SPshootsprite01;
            break;
            case 2:
            mySpriteRenderer.sprite = SPshootsprite02;
            break;
            case 3:
            mySpriteRenderer.sprite = SPshootsprite03;
            break;
            case 4:
            mySpriteRenderer.sprite = SPshootsprite04;
            break;
            case 5:
            mySpriteRenderer.sprite = SPshootsprite05;
            break;
            case 6:
            mySpriteRenderer.sprite = SPshootsprite06;
            break;
            default:
            print("技能脚本出错"+ this);
            break;
        }

        StartCoroutine(startBigSmall());
        InvokeRepeating("randomMove",1.5f,4);

        // The collider stays off for 1.5 s, the same delay as the first random turn, so a new
        // pickup can't be collected or turned by walls at once.
        GetComponent<CapsuleCollider2D>().enabled = false;
        Invoke("cangetbuff",1.5f);

        mydi = Instantiate(di,transform);
        mydi.GetComponent<Animator>().SetTrigger("frame");


        mykuang = Instantiate(kuang,transform);
        StartCoroutine(shuakuang());
    }


    void randomMove()
    {
        // Rotating the root sets the heading used by Translate(up). The icon, aura and base
        // children are reset to identity so they stay upright.
        IcanMove = true;
        transform.rotation = Quaternion.Euler(0,0,Random.Range(0,360));
        mySprite.transform.rotation = Quaternion.identity;
        mykuang.transform.rotation = Quaternion.identity;
        mydi.transform.rotation = Quaternion.identity;
    }

    private void Update() 
    {
        // 自动移动
        if(IcanMove)
        transform.Translate(Vector2.up*Time.deltaTime*eventhings.buffMoveSpeed);

        // Resetting every frame keeps the icon upright after wall turns.
        mySprite.transform.rotation = Quaternion.identity;
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        /*
        1 : 射击
        2 : 红球
        3 : 黑洞
        4 : 蓝球
        5 : 绿球
        */
        if(collision.name == "Getbuff")
        {
            // This transform is passed as the position for effects that spawn at the pickup.
            buffController._buffController.runBuff(myID,transform);
            Destroy(gameObject);
        }

        if(collision.gameObject.tag == "buffwall")
        {
            // 自动转弯
            Vector3 toPlayer = eventhings.playercq.transform.position - transform.position;
            toPlayer.z = 0;
            float tAngle= Vector3.SignedAngle(Vector3.up,toPlayer,Vector3.forward);
            
            Quaternion tq= Quaternion.Euler(0,0,tAngle);

            transform.rotation = tq;
            mySprite.transform.rotation = Quaternion.identity;
        }
    }

    IEnumerator shuakuang()
    {
        // The aura swipe fires again every 2 s for as long as the pickup exists.
        yield return new WaitForSeconds(kuangShow);
        mykuang.GetComponent<Animator>().SetTrigger("swipe");
        StartCoroutine(shuakuang());
    }

    void cangetbuff()
    {
        GetComponent<CapsuleCollider2D>().enabled = true;
    }

    IEnumerator startBigSmall()
    {
        // Eight growth steps and then eight shrink steps of 0.12, one every 0.08 s. Scale peaks at
        // +0.96 after about 0.64 s and is back to its start after about 1.28 s.
        float F = 0.12f;
        float time = 0.08f;

        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale += new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
        yield return new WaitForSeconds(time);
        transform.localScale -= new Vector3(F,F);
    }

    private void OnDestroy()
    {
        GamepLevel._gamepLevel.allbuffS--;
    }
}
