/*
 * Counts a coin for each collider entering this trigger, with no tag check: it destroys that
 * object, adds one to playerCoins and refreshes the coin label.
 */
using UnityEngine;


/// <summary> 捡金币 </summary>
public class GetCoin : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.gameObject);
        eventhings.playerCoins++;
        UIshowCoinKill._uIshow.VoidCoinText();
    }

     public static int nowCoin;

    
}
