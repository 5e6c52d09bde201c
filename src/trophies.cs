/*
 * Turns a dead monster's id into coin drops, rolling more times as the endless level rises.
 */
using UnityEngine;

public class trophies : MonoBehaviour
{
    public GameObject GoTrophies,thisbuff,heroPrefab;
    int percentage;
    int i;
    /// <summary>
    /// Ids 1 to 3 select a drop chance; any other id only logs an error.
    /// </summary>
    public void DropTrophies(int id)
    {
        switch (id)
        {
            case 1:
                Drop(eventhings.dropCoin01);
                break;
            case 2:
                Drop(eventhings.dropCoin02);
                break;
            case 3:
                Drop(eventhings.dropCoin03);
                break;
            default:
                Debug.LogError("获取怪物id出错了:"+gameObject.name);
                break;
        }
    }
    void Drop(int percentage)
    {
       
        // Integer division: level 7 with passLevelupCoin 3 gives 2 + 1 = 3 rolls. Each roll that
        // comes in below percentage on 0 to 100 spawns one coin.
        i = GamepLevel._gamepLevel.gameEndlessLevel / everEndless.passLevelupCoin + 1;
        while (i > 0)
        {
            if (Random.Range(0, 101) < percentage)
            {
                Instantiate(GoTrophies, transform.position, Quaternion.identity,eventhings.AllotherS_GameObject.transform);
            }
            i--;
        }
        
    }
}
