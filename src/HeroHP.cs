/*
 * Counts a hero's hits from Monster-tagged triggers. At zero or below it asks the camera to shrink
 * by 0.2, removes mytransform from the shared hero list and destroys that object.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroHP : MonoBehaviour
{
    public int myhp_hero=1;
    public Transform mytransform;
    

    private void Awake()
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Monster")
        {
            runjianHeroHP(1);
        }
    }

    private void runjianHeroHP(int v)
    {
        myhp_hero -= v;
        if (myhp_hero <= 0)
        {
            FightCamera._fightCamera.CameraSize(0,-0.2f);
            eventhings.heroTranS.Remove(mytransform);
            eventhings.RemoveNull();
            Destroy(mytransform.gameObject);
        }
    }


}
