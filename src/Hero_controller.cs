/*
 * Sets up a hero on Start and asks the camera to grow by 0.2. A clone of the player's hero takes
 * TssSystem.playerStartID and tints playercq; other heroes keep the heroID set on the component.
 * If the ID is 0, it draws a random unlocked ID. The ID then drives the animator's ID float and
 * the gunID of the shoot component.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Hero_controller : MonoBehaviour
{
    internal Animator myAnimator;
    public int heroID;
    public GameObject GoTrophies;
    private void Start() 
    {
        FightCamera._fightCamera.CameraSize(0.2f);
        // Matches the name Unity gives an instantiated HeroForPlayer prefab; any other object name
        // skips this branch.
        if (gameObject.name == "HeroForPlayer(Clone)")
        {
            heroID = TssSystem.playerStartID;
            // An ID outside 1 to 5 leaves playercq's colour unchanged.
            switch (heroID)
            {
                case 1:
                    Color mycolor ;
                    ColorUtility.TryParseHtmlString("#FFD100", out mycolor);
                    eventhings.playercq.GetComponent<SpriteRenderer>().color = mycolor;
                    break;
                case 2:
                    ColorUtility.TryParseHtmlString("#1DBDF3", out mycolor);
                    eventhings.playercq.GetComponent<SpriteRenderer>().color = mycolor;
                    break;
                case 3:
                    ColorUtility.TryParseHtmlString("#C05DF5", out mycolor);
                    eventhings.playercq.GetComponent<SpriteRenderer>().color = mycolor;
                    break;
                case 4:
                    ColorUtility.TryParseHtmlString("#FC2500", out mycolor);
                    eventhings.playercq.GetComponent<SpriteRenderer>().color = mycolor;
                    break;
                case 5:
                    ColorUtility.TryParseHtmlString("#25D12B", out mycolor);
                    eventhings.playercq.GetComponent<SpriteRenderer>().color = mycolor;
                    break;
            }
        }

        if (heroID == 0)
        {
            // ID 1 is always a candidate, and each PlayerPrefs key stored as 1 adds 2, 3, 4 or 5.
            // Random.Range with int arguments excludes the upper bound, so with 3 entries the
            // index is 0 to 2.
            List<int> suijillist = new List<int>();

            suijillist.Add(1);
            if (PlayerPrefs.GetInt("蓝有") == 1)
            {
                suijillist.Add(2);
            }
            if (PlayerPrefs.GetInt("紫有") == 1)
            {
                suijillist.Add(3);
            }
            if (PlayerPrefs.GetInt("红有") == 1)
            {
                suijillist.Add(4);
            }
            if (PlayerPrefs.GetInt("绿有") == 1)
            {
                suijillist.Add(5);
            }

            heroID = suijillist[Random.Range(0, suijillist.Count)];
            // myAnimator is not assigned in this class, so it must already be set when Start runs.
            myAnimator.SetFloat("ID", heroID);
            GetComponent<shoot>().gunID = heroID;
        }
        else
        {
            myAnimator.SetFloat("ID", heroID);
            GetComponent<shoot>().gunID = heroID;
        }
    }



    public void heroDead()
    {
        Destroy(gameObject);
    }
}
