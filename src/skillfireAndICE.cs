/*
 * Runs one skill effect object whose behavior is picked by the integer ID that its spawner sets.
 * ID must be set before toAnim runs, 0.04 s after Start. toAnim plays the matching animation and
 * sets the scale, collider and lifetime. Only ID 1 moves; on collision it replaces itself with an
 * ID 11 blast. IDs 2 and 4 destroy monsters they touch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class skillfireAndICE : MonoBehaviour
{
    public int ID;

    private Animator myanim;

    public GameObject _Myprefab;
    void Start()
    {
        myanim = GetComponent<Animator>();
        Invoke("toAnim",0.04f);
    }
 
    void Update()
    {
        // Only ID 1 travels, along its local right axis at the player bullet speed.
        if(ID == 1)
        transform.Translate(Vector2.right * Time.deltaTime*everSkillS.playerbulletSpeed);
    }

    public void toAnim()
    {
        switch(ID)
        {
            case 1:
            myanim.SetTrigger("IMskill01");
            Destroy(gameObject,everSkillS.bulletdeadTime);
            // The object is retagged and moved to layer 10 before its collider is enabled.
            gameObject.layer = 10;
            gameObject.tag = "playerbullet01";
            GetComponent<CircleCollider2D>().enabled = true;
            GetComponent<CircleCollider2D>().radius = 0.2f;
            break;
            case 11:
            // ID 11 is the blast that an ID 1 hit spawns: 1.5 scale, gone after 0.34 s.
            transform.localScale = new Vector2(1.5f,1.5f);
            myanim.SetTrigger("bullet_blast");
            Destroy(gameObject,0.34f);
            break;
            case 2:
            myanim.SetTrigger("flame");
            transform.localScale *= everSkillS.flameSize;
            GetComponent<CircleCollider2D>().enabled = true;
            StartCoroutine(desME(0.8f));
            break;
            case 4:
            myanim.SetTrigger("iceberg");
            transform.localScale *= everSkillS.iceberg;
            GetComponent<CircleCollider2D>().enabled = true;
            StartCoroutine(desME(1.7f));
            break;
            case 5:
            myanim.SetTrigger("tornado_blast");
            StartCoroutine(desME(0.75f));
            break;
            case 7:
            myanim.SetTrigger("bullet_blast");
            // The added SortingGroup draws this blast at sorting order 10.
            gameObject.AddComponent<SortingGroup>();
            GetComponent<SortingGroup>().sortingOrder = 10;
            Destroy(gameObject,0.34f);
            break;
            default:
            // IDs without a case here, such as 3 and 6, only log an error.
            Debug.LogError("生命周期异常"+gameObject);
            break;
        }
    }

    IEnumerator desME(float f)
    {
        yield return new WaitForSeconds(f);
        Destroy(gameObject);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        switch(ID)
        {
            case 1:
            // The collider is disabled first, so no further contact is handled before the object
            // is removed.
            GetComponent<CircleCollider2D>().enabled = false;
            GameObject ssmyprefab = Instantiate(_Myprefab,transform.position,Quaternion.identity,eventhings.allbulletS_GameObject.transform);
            ssmyprefab.GetComponent<skillfireAndICE>().ID = 11;
            Destroy(gameObject);
            break;
            case 2:
            // IDs 2 and 4 assume the collided object carries MonHP.
            collision.gameObject.GetComponent<MonHP>().ImGOtoDead();
            break;
            case 3:
            break;
            case 4:
            collision.gameObject.GetComponent<MonHP>().ImGOtoDead();
            break;
            case 5:
            break;
            default:
            Debug.LogError("脚本出错"+gameObject);
            break;
        }
    }

}
