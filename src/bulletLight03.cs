/*
 * A lightning-chain beam that, each frame, turns to face its target, stretches its height to the
 * distance and sits at the shooter. With no target it shrinks to zero scale and stays hidden.
 */
using UnityEngine;

public class bulletLight03 : MonoBehaviour
{
    public Transform target;
    public Transform Myshooter;

    // Start is called before the first frame update
    void Start()
    {

    }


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
        float dis=Vector2.Distance(transform.position, target.transform.position);
        // Height is 0.7 per world unit, so a distance of 5 gives a y scale of 3.5; the z scale
        // becomes 0.
        transform.localScale = new Vector3(1, dis*0.7f);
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
