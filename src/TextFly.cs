/*
 * Moves the text up one world unit every frame, not scaled by deltaTime, and destroys it after 2.8
 * s.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 文字上飘并销毁 </summary>
public class TextFly : MonoBehaviour
{
    void Start()
    {
        Destroy(gameObject, 2.8f);
    }
    private void Update()
    {
        transform.position += Vector3.up;
    }
}
