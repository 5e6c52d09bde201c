/*
 * Widens this object's circle trigger to radius 20 for one second, then restores the radius read
 * in Awake, so trigger contacts reach farther meanwhile.
 */
using UnityEngine;

public class GetAllCoin : MonoBehaviour
{
   public static GetAllCoin _getAllCoin;
   private CircleCollider2D MycircleCollider2D;
    float myradius;
    private void Awake()
    {
        _getAllCoin = this;
        MycircleCollider2D = GetComponent<CircleCollider2D>();
        myradius = MycircleCollider2D.radius;
    }

    public void StartToGet()
    {
        MycircleCollider2D.radius = 20;
        // A second call within that second schedules another restore, and both reset to the Awake
        // radius.
        Invoke("EndToGet", 1);
    }

    void EndToGet()
    {
        MycircleCollider2D.radius = myradius;
    }
}
