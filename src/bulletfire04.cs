/*
 * A burning beam drawn by shoot for weapon 4: each frame it faces its target, stretches to reach
 * it and sits at the shooter. Without a target it collapses to zero scale.
 */
using UnityEngine;

public class bulletfire04 : MonoBehaviour
{
    public Transform target;
    public Transform Myshooter;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (target == null)
        {
            transform.localScale = Vector3.zero;
            return;
        }
        RotationTOtarget();
        ScaleY();
        transform.position = Myshooter.position;
    }

    void ScaleY()
    {
        float dis = Vector2.Distance(transform.position, target.transform.position);
        // Height is 2.15 per world unit, so a distance of 2 gives a y scale of 4.3; the z scale
        // becomes 0.
        transform.localScale = new Vector3(1, dis*2.15f);
    }

    void RotationTOtarget()
    {
        Vector3 dirV = target.transform.position - transform.position;
        dirV.z = 0;
        float rot = Vector3.SignedAngle(Vector3.up, dirV, Vector3.forward);
        Quaternion rotQua = Quaternion.Euler(0, 0, rot);
        transform.rotation = rotQua;
    }
}
