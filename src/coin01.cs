/*
 * Makes a dropped coin drift for 0.3 s and then stop; a Player-tagged trigger unfreezes its
 * Rigidbody2D so physics can move it.
 */
using UnityEngine;


/// <summary>掉落金币随机左右移动,近了会飞向主角身边</summary>
public class coin01 : MonoBehaviour
{
    private int directionCoin;  //左右散落
    private float coindownmove=0.04f;  //金币掉落速度

    void Start()
    {
        //落地后倒地，
        InvokeRepeating("RandomMove", 0, 0.02f);
        // Range with int bounds excludes 3, so directions are 0 down, 1 left and 2 right.
        directionCoin = UnityEngine.Random.Range(0, 3);

        // About 15 steps of 0.04 at 0.02 s intervals move the coin roughly 0.6 units.
        Invoke("CanceMove", 0.3f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
           FlyToGet();
        }
    }

    /// <summary>自动飞到主角手上</summary>
    public void FlyToGet()
    {
        // The complement of FreezeAll clears the position and rotation freeze bits.
        GetComponent<Rigidbody2D>().constraints = ~RigidbodyConstraints2D.FreezeAll;
    }

    //开始母带随机移动
    private void RandomMove()
    {
        switch (directionCoin)
        {
            default: break;
            case 0: transform.position += Vector3.down * coindownmove; break;
            case 1: transform.position += Vector3.left * coindownmove; break;
            case 2: transform.position += Vector3.right * coindownmove; break;
        }
    }
    //停止随机移动，方便飞向金币
    private void CanceMove()
    {
        CancelInvoke();
    }


}
