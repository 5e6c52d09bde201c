/*
 * Publishes this object to eventhings as the shared wall parent on Awake.
 */
using UnityEngine;

public class Allwalls : MonoBehaviour
{
    private void Awake()
    {
        eventhings.Allwalls_GameObject = this.gameObject;
    }
}
