/*
 * Snaps this object onto target every frame and destroys itself once target is unset or destroyed.
 */
using UnityEngine;

public class followTarget_skill06 : MonoBehaviour
{
    internal Transform target;
    private void Update()
    {
        if(target)
            transform.position = target.position;
        else
            Destroy(gameObject);
    }
}
