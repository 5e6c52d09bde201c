/*
 * Each frame, puts the camera at the shared player position, ten units back on z.
 */
using UnityEngine;

public class Cmerafollow : MonoBehaviour
{
    private void Update()
    {
        transform.position = new Vector3(eventhings.playerPos.x, eventhings.playerPos.y, -10);
    }
}
