/*
 * Spawns one monster01 at each child point, under the shared monster container, then removes
 * itself.
 */
using UnityEngine;

public class makeMons01 : MonoBehaviour
{
    public GameObject monster01;
    Transform[] MyPosS;
    private void Start()
    {
        // The result includes this object's own transform, so a monster also spawns at the
        // spawner's position.
        MyPosS = GetComponentsInChildren<Transform>();
        foreach (Transform t in MyPosS)
        {
            Instantiate(monster01, t.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform);
        }
        Destroy(gameObject);
    }

    
}
