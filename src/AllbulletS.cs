/*
 * Registers this object in eventhings as the shared bullet parent when it wakes.
 */
using UnityEngine;

/// <summary>
/// 储存所有子弹的GameObject
/// </summary>
public class AllbulletS : MonoBehaviour
{
    private void Awake()
    {
        eventhings.allbulletS_GameObject = this.gameObject;
    }
}
