/*
 * Spawns a formation nest on request. It picks one of eight routes, never the same as on the
 * previous call, builds a nest at the route's start facing along it, and sets the opposite point
 * as its travel target. Every spawn point of the nest then gets one kind of small monster. Routes
 * 1–4 pair points from the H, right, bottom and left arrays by a shared random index. Routes 5–8
 * run between opposite circular points and only use box or circular nests.
 */
using UnityEngine;

public class NeatBrushMonsterS : MonoBehaviour
{
    internal static NeatBrushMonsterS _NeatBrushMonsterS;
    public GameObject mons01; //怪1
    public GameObject mons02;

    public GameObject mons03;

    public GameObject nestH; //巢穴H型
    public GameObject nestBox; //巢穴正方形
    public GameObject nestCircular; //巢穴圆形
    public Transform[] posH; //巢穴H型出怪点
    public Transform[] posR; //右
    public Transform[] posB; //下
    public Transform[] posL; //左

    public Transform posC1; //圆型右
    public Transform posC2; //圆型下
    public Transform posC3; //圆型左
    public Transform posC4; //圆型上


    private void Awake()
    {
        // A second instance destroys only its own component, so the first stays the one reached
        // through _NeatBrushMonsterS.
        if (_NeatBrushMonsterS == null)
        {
            _NeatBrushMonsterS = this;
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Starting at 0 lets any route through on the first call.
    /// </summary>
    int last = 0;//除不相信命运外；排除上一次已出现的结果

    internal void NeatBrushMons(ref long nowhp, long maxhp)
    {
        Vector2 v2;
        float euler;
        int i;

        // i receives the route number 1–8, which RanNest uses to pick the nest shape.
        Vector2 goTopos = RandomDirection(out v2, out euler, out i);//获取位置
        MonsterNest nest = Instantiate(RanNest(i), goTopos, Quaternion.Euler(0, 0, euler), eventhings.AllmonsterS_GameObject.transform).GetComponent<MonsterNest>();//生成巢穴
        // Instantiate has already run the nest's Awake, so its start position is recorded before
        // the target is set.
        nest.targetPos = v2;

        // Random.Range(0, 4) returns 0–3, so mons01 is picked one time in four and mons02
        // otherwise.
        GameObject monPrefab = Random.Range(0, 4) == 0 ? mons01 : mons02;//判定生成的小怪是什么
        foreach (var item in nest.myPosS)
        {
            // Each monster is parented to its spawn point, which is what MonsterNest.DesMe counts,
            // and is given myAI 3.
            Instantiate(monPrefab, item.position, Quaternion.identity, item).GetComponent<MonsterMove>().myAI = 3;
        }
    }

    Vector2 RandomDirection(out Vector2 targetPos, out float euler, out int i3)
    {
        int i2;//不相信命运
        do
        {
            // Random.Range(1, 9) yields 1–8, and the loop draws again on a repeat: if last is 3, a
            // roll of 3 is rerolled.
            i2 = Random.Range(1, 9);
        }
        while (i2==last);//排除相同选项
        last = i2;

        //判定生成的位置
        switch (i2)
        {
            // Routes 2 and 4 rotate the nest by 90 degrees. Routes 5–8 pair each circular point
            // with its opposite (1 with 3, 2 with 4) and return local positions.
            case 1:
                i3 = i2;
                euler = 0f;
                targetPos = Updownleftright(i2, out Vector3 v1);
                return v1;

            case 2:
                i3 = i2;
                euler = 90f;
                targetPos = Updownleftright(i2, out Vector3 v2);
                return v2;

            case 3:
                i3 = i2;
                euler = 0f;
                targetPos = Updownleftright(i2, out Vector3 v3);
                return v3;

            case 4:
                i3 = i2;
                euler = 90f;
                targetPos = Updownleftright(i2, out Vector3 v4);
                return v4;

            case 5:
                i3 = i2;
                euler = 0f;
                targetPos = posC3.localPosition;
                return posC1.localPosition;

            case 6:
                i3 = i2;
                euler = 0f;
                targetPos = posC4.localPosition;
                return posC2.localPosition;

            case 7:
                i3 = i2;
                euler = 0f;
                targetPos = posC1.localPosition;
                return posC3.localPosition;

            case 8:
                i3= i2;
                euler = 0f;
                targetPos = posC2.localPosition;
                return posC4.localPosition;

            default:
                i3 = i2;
                Debug.LogError("程序出错");
                targetPos= Vector2.zero;
                euler = 0f;
                return Vector2.zero;
        }
    }

    /// <summary>
    /// One index from 0–3 serves both arrays, so start and target line up: route 1 with index 2
    /// starts at posB[2] and heads for posH[2]. Each array needs at least four entries.
    /// </summary>
    Vector2 Updownleftright(int i, out Vector3 vtarget)//上下左右从哪出来
    {
        switch (i)
        {
            case 1:
                int a = Random.Range(0, 4);
                vtarget = posH[a].position;
                return posB[a].position;
            case 2:
                int b = Random.Range(0, 4);
                vtarget = posL[b].position;
                return posR[b].position;
            case 3:
                int c = Random.Range(0, 4);
                vtarget = posB[c].position;
                return posH[c].position;
            case 4:
                int d = Random.Range(0, 4);
                vtarget = posR[d].position;
                return posL[d].position;
            default:
                Debug.Log("整齐刷怪出错");
                vtarget = Vector2.zero;
                return Vector2.zero;
        }
    }

    GameObject RanNest(int i3)
    {
        // Routes above 4 pick box or circular evenly. Routes 1–4 roll 1–9, which gives nestH for
        // seven values and box and circular one each (7/9, 1/9, 1/9).
        if (i3 > 4)
        {
            return Random.Range(0, 2) == 0 ? nestBox : nestCircular;
        }
        else
        {
            switch (Random.Range(1, 10))
            {
                case 1:
                    return nestH;
                case 2:
                    return nestH;
                case 3:
                    return nestBox;
                case 4:
                    return nestCircular;
                case 5:
                    return nestH;
                case 6:
                    return nestH;
                case 7:
                    return nestH;
                case 8:
                    return nestH;
                case 9:
                    return nestH;
                default:
                    return null;
            }
        }
    }
}
