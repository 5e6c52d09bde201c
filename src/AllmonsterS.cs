/*
 * Publishes the object to eventhings as either the monster parent or the other-objects parent,
 * chosen by its scene name, and can stop every body under it.
 */
using UnityEngine;

/// <summary>
/// 储存所有怪物和其他物体的GameObject
/// </summary>
public class AllmonsterS : MonoBehaviour
{  
    private void Awake()
    {
        if (name == "AllmonsterS")
        {
            eventhings.AllmonsterS_GameObject = this.gameObject;
        }

        if (name == "AllotherS")
        {
            eventhings.AllotherS_GameObject = this.gameObject;
        }

    }

    /// <summary>让所有的怪物刚体速度都为0</summary>
    internal void AllMonsterRigbadyzero()
    {
        // Gathers bodies on this object and its active children; inactive children are skipped by
        // default.
        Rigidbody2D[] allMonsterRigBody = GetComponentsInChildren<Rigidbody2D>();
        foreach (Rigidbody2D rigb in allMonsterRigBody)
        {
            rigb.velocity = Vector2.zero;
        }
    }
}
