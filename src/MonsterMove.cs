/*
 * Moves a monster toward the player with one of two behaviours chosen by clone name: steady
 * chasing, or chasing that stops at close range, waits, then charges in a straight line. Every
 * speed is multiplied by conntSpeed and icelessSpeed, which MonHP and MonsterSdebuff lower for hit
 * and freeze slowdowns. Movement begins only when toRun fires one second after Awake, and pauses
 * whenever canMoveMonster is false, as during the attack animation state. Facing is rebuilt each
 * frame to point at the player unless a charge is running, and the HP canvas is kept upright.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour
{
    float nowSpeed;
    /// <summary>
    /// Countdown before a charge; canRotation draws a new value after each charge.
    /// </summary>
    float time1;
    /// <summary>
    /// Charge speed, fixed per monster in Awake.
    /// </summary>
    float myaddSpeed;
    public bool canMoveMonster;
    public int myAI;
    /// <summary>
    /// Hit slowdown factor written by MonHP; 1 is full speed.
    /// </summary>
    internal float conntSpeed = 1;
    internal float icelessSpeed = 1;

    private void Awake()
    {
        Invoke("toRun",1);

        Hp_MyUI = GetComponentInChildren<Canvas>();

        // Charge delay = mongotoplayerTime times a random factor between the charge min and max
        // times.
        time1 = eventhings.mongotoplayerTime * Random.Range(eventhings.chongfengminTime, eventhings.chongfengmaxTime);

        myaddSpeed = eventhings.Monaddspeed * Random.Range(eventhings.chongfengminSpeed, eventhings.chongfengmaxSpeed);
    }

    void toRun()
    {
        canMoveMonster = true;
        transform.rotation = Quaternion.identity;
    }

    private void Start()
    {
        switch (gameObject.name)
        {
            case "NewMonster01(Clone)":
                // Base speed is randomised by dividing and multiplying by 1.3; a base of 2 gives a
                // value between about 1.54 and 2.6.
                nowSpeed = Random.Range(eventhings.MonsterMoveSpeed01 / 1.3f, eventhings.MonsterMoveSpeed01 * 1.3f);
                myAI = 1;
                break;
            case "NewMonster02(Clone)":
                nowSpeed = Random.Range(eventhings.MonsterMoveSpeed01 / 1.3f, eventhings.MonsterMoveSpeed01 * 1.3f);
                myAI = 1;
                break;
            case "NewMonster03(Clone)":
                nowSpeed = Random.Range(eventhings.MonsterMoveSpeed01 / 1.3f, eventhings.MonsterMoveSpeed01 * 1.3f);
                myAI = 2;
                break;
            
            // Monster03 and Monster04 get a speed, but myAI keeps its serialized value.
            case "Monster03(Clone)":
                nowSpeed = Random.Range(eventhings.MonsterMoveSpeed03 / 1.3f, eventhings.MonsterMoveSpeed03 * 1.3f);
                break;

            case "Monster04(Clone)":
                nowSpeed = Random.Range(eventhings.MonsterMoveSpeed04 / 1.3f, eventhings.MonsterMoveSpeed04 * 1.3f);
                break;
            default:
                print("怪物名称异常" + gameObject.name);
                break;
        }
    }
    private void Update()
    {
        if (!canMoveMonster)
        {
            return;
        }
        switch (myAI)
        {
            case 1:
                MyAI01();
                break;

            case 2:
                MyAI02();
                break;

            // AI 3 moves nothing, but the facing update below still runs.
            case 3:
                
                break;
            default:
                Debug.Log(gameObject.name + "怪物ai异常");
                break;
        }

        if (canRotationToPlayer)
            myselfrotation();

    }
    bool canRotationToPlayer = true;
    bool canRotationToPlayer02 = true;
    /// <summary>
    /// Three zones by distance: beyond 1.5 × mongotoplayer it chases at 1.5× speed, between 1× and
    /// 1.5× it chases at normal speed, and inside mongotoplayer it counts down and then charges.
    /// </summary>
    private void MyAI02()
    {
        if (Vector2.Distance(transform.position, eventhings.playerPos) > eventhings.mongotoplayer * 1.5f)
        {
            GetComponent<MonHP>().myAnim.SetBool("Attack", false);
            // While a charge runs, facing is frozen, so the monster keeps moving along its local
            // up instead of homing.
            if (canRotationToPlayer)
                transform.position = Vector2.MoveTowards(transform.position, eventhings.playercq.transform.position, Time.deltaTime * nowSpeed * eventhings.MonsterAllSpeed * conntSpeed * 1.5f * icelessSpeed);
            else
                transform.Translate(Vector2.up * Time.deltaTime * eventhings.MonsterAllSpeed * nowSpeed * conntSpeed * icelessSpeed);
            canRotationToPlayer02 = true;
        }
        else
        {
            if (Vector2.Distance(transform.position, eventhings.playerPos) > eventhings.mongotoplayer)
            {
                GetComponent<MonHP>().myAnim.SetBool("Attack", false);
                if (canRotationToPlayer)
                    transform.position = Vector2.MoveTowards(transform.position, eventhings.playercq.transform.position, Time.deltaTime * nowSpeed * eventhings.MonsterAllSpeed * conntSpeed * icelessSpeed);
                else
                    transform.Translate(Vector2.up * Time.deltaTime * eventhings.MonsterAllSpeed * nowSpeed * conntSpeed * icelessSpeed);
                canRotationToPlayer02 = true;
            }
            else
            {
                
                // Counts down 0.02 per frame, not scaled by Time.deltaTime, so the wait depends on
                // frame rate.
                if (time1 >= 0)
                    time1 -= 0.02f;
                else
                {
                    // Random.Range(0, 101) gives 0 to 100, so a probability of 30 succeeds on 30
                    // of 101 values; canRotationToPlayer02 allows one deviation per close-range
                    // visit.
                    if(Random.Range(0, 101)< eventhings.monsterAngleDeviationProbability && canRotationToPlayer02)
                    {
                        canRotationToPlayer02 = false;
                    Vector3 relativePos = eventhings.playercq.transform.position - transform.position;
                    relativePos.z = 0;
                    float angle = Vector3.SignedAngle(Vector3.up, relativePos, Vector3.forward);
                    // The integer Range excludes its max, so a deviation of 15 yields -15 to 14
                    // degrees.
                    int deviation = Random.Range(-eventhings.monsterAngleDeviation, eventhings.monsterAngleDeviation);

                    Quaternion finalRot = Quaternion.Euler(0, 0, angle + deviation);

                    transform.rotation = finalRot;
                    if (Hp_MyUI)
                    {
                            Hp_MyUI.transform.rotation=Quaternion.identity;
                    }
                    }

                    GetComponent<MonHP>().myAnim.SetBool("Attack", true);
                    canRotationToPlayer = false;
                    // Moves along local up, which myselfrotation or the deviation above pointed at
                    // the player.
                    transform.Translate(Vector2.up * Time.deltaTime * myaddSpeed * eventhings.MonsterAllSpeed * conntSpeed * icelessSpeed);
                    Invoke("canRotation", eventhings.monblackTime);
                }
            }
        }
    }

    void MyAI01()       //追
    {
        transform.position = Vector2.MoveTowards(transform.position, eventhings.playercq.transform.position, Time.deltaTime * nowSpeed * eventhings.MonsterAllSpeed * conntSpeed * icelessSpeed);
    }

    /// <summary>
    /// Ends a charge: draws a new wait and lets the monster face the player again.
    /// </summary>
    void canRotation()
    {
        float mylongmoveTime = eventhings.mongotoplayerTime;

        float myrandomGaptime = Random.Range(eventhings.chongfengminTime, eventhings.chongfengmaxTime);

        time1 = mylongmoveTime * myrandomGaptime;
        canRotationToPlayer = true;
        
    }



    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Hitting an airwall ends the charge at once and re-aims.
        if (collision.gameObject.tag == "airwall")
        {
            time1 = 0;
           canRotation();
        }
    }

    void myselfrotation()
    {
        Vector3 relativePos = eventhings.playercq.transform.position - transform.position;
        relativePos.z = 0;
        // Angle from world up to the player direction around Z, so local up points at the player.
        float angle = Vector3.SignedAngle(Vector3.up, relativePos, Vector3.forward);

        Quaternion finalRot = Quaternion.Euler(0, 0, angle);

        transform.rotation = finalRot;
        if(Hp_MyUI)
        {
            // Cancels the rotation on the HP canvas so the label stays upright.
            Hp_MyUI.transform.rotation = Quaternion.identity;
        }
    }
    Canvas Hp_MyUI;
}
