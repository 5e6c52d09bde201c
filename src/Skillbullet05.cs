/*
 * Moves a projectile along its local up axis every frame, damages monsters it touches and pushes
 * whatever it touches away from itself. When it is destroyed, it spawns an explosion effect. Its
 * lifetime, speed, damage and explosion size all come from static fields on everSkillS. Start
 * schedules the destruction, and OnDestroy creates the explosion under the shared bullet container
 * with ID 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skillbullet05 : MonoBehaviour
{
    [Header("爆炸时的特效")]
    public GameObject mySelfspineBoom;
    public Animator myAnim;

    private bool doAnim = false;

    private void Start()
    {
        Destroy(gameObject, everSkillS.Skillbullet05deadTime);
    }
    private void Update()
    {
        transform.Translate(Vector2.up * Time.deltaTime * everSkillS.skillbullet05Speed);

        // doAnim makes the tornado flag be set only once, on the first frame an Animator is
        // assigned.
        if(myAnim && !doAnim)
        {
            doAnim = true;
            myAnim.SetBool("tornado",true);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Monster")
        {
            collision.GetComponent<MonHP>().Hpless(everSkillS.tornadoAttPoint);
        }

        // The push-back coroutine starts for every collider entered, not only for monsters.
        StartCoroutine(OnhitME(collision.transform));
    }

    IEnumerator OnhitME(Transform monT)
    {
        int i = 8;

        while(i > 0)
        {
            if(monT)
            monT.transform.position = Vector2.MoveTowards(monT.transform.position , transform.position , -0.15f);
            yield return new WaitForSeconds(0.005f);
            i--;
        }

    }

    Vector2 RandomV2()
    {
        // The integer Random.Range excludes its upper bound, so a is 1 to 4 and one of the four
        // cases returns. The final return is only reached by the compiler's flow analysis.
        int a = Random.Range(1,5);
        Vector2 v2 = new Vector2(Random.Range(-0.2f,0.2f),Random.Range(-0.2f,0.2f));
        switch(a)
        {
            case 1:
            return v2 += Vector2.up;
            case 2:
            return v2 += Vector2.down;
            case 3:
            return v2 += Vector2.left;
            case 4:
            return v2 += Vector2.right;
        }
        return v2 += Vector2.right;
    }


    private void Move()
    {

        transform.Translate(new Vector3(1,0,0));
        transform.Translate(new Vector3(1,0.5f,0));
        transform.Translate(new Vector3(1,1,0));
        transform.Translate(new Vector3(0.5f,1,0));
        transform.Translate(new Vector3(0,1,0));
        transform.Translate(new Vector3(-0.5f,1,0));
        transform.Translate(new Vector3(-1,1,0));
        transform.Translate(new Vector3(-1,0.5f,0));
        transform.Translate(new Vector3(-1,0,0));
        transform.Translate(new Vector3(-1,-0.5f,0));
        transform.Translate(new Vector3(-1,-1,0));
        transform.Translate(new Vector3(-0.5f,-1,0));
        transform.Translate(new Vector3(0,-1,0));
        transform.Translate(new Vector3(0.5f,-1,0));
        transform.Translate(new Vector3(1,-1,0));
        transform.Translate(new Vector3(1,-0.5f,0));
    }
    private void OnDestroy()
    {
        // ID 5 makes skillfireAndICE play tornado_blast and destroy itself after 0.75 s.
        GameObject myBoom = Instantiate(mySelfspineBoom,transform.position,Quaternion.identity,eventhings.allbulletS_GameObject.transform);

        myBoom.GetComponent<skillfireAndICE>().ID = 5;
        myBoom.GetComponent<skillfireAndICE>().transform.localScale = new Vector2(everSkillS.Skillbullet05Size,everSkillS.Skillbullet05Size);
    }
}
