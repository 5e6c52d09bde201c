/*
 * Removes its GameObject one second after it starts; Update does nothing.
 */
using UnityEngine;

public class Destroylizhi : MonoBehaviour
{
    private void Start()
    {

        Destroy(gameObject, 1f);
    }

    private void Update()
    {
    }
}
