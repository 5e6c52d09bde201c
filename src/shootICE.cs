/*
 * On Start, sets the radius of this object's CircleCollider2D to eventhings.MinSeekEnemy.
 */
using UnityEngine;


public class shootICE : MonoBehaviour
{
    CircleCollider2D myCircleCollider2D;
    public GameObject bullet03ice;
    public Transform myGun, pos1;
    private void Start()
    {
        myCircleCollider2D = GetComponent<CircleCollider2D>();
        myCircleCollider2D.radius = eventhings.MinSeekEnemy;
    }
}
