/*
 * Moves a nest back and forth between its start position and targetPos, and removes the nest once
 * none of its spawn points holds a monster.
 */
using UnityEngine;

public class MonsterNest : MonoBehaviour
{
    public Transform[] myPosS;
    Vector3 startPos;
    public Vector3 targetPos;

    Vector3 gothePos;

    private void Awake()
    {
        startPos = transform.position;
        // The first check comes after 5 seconds, then repeats every 3 seconds.
        InvokeRepeating("DesMe", 5f, 3f);
    }

    private void Update()
    {
        // Coming within 0.2 units of either end flips the destination.
        if (Vector2.Distance(transform.localPosition, targetPos) <= 0.2f)
        {
            gothePos = startPos;
        }
        if (Vector2.Distance(transform.localPosition, startPos) <= 0.2f)
        {
            gothePos = targetPos;
        }

        transform.position = Vector3.MoveTowards(transform.localPosition, gothePos, eventhings.MonNestMoveSpeed * Time.deltaTime);

    }

    void DesMe()
    {
        int i = 0;
        foreach (var item in myPosS)
        {
            // A point counts while any MonHP remains among its children.
            if (item.GetComponentInChildren<MonHP>())
            {
                i++;
            }
        }
        if (i==0)
        {
            Destroy(gameObject);
        }
    }
}
