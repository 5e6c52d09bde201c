/*
 * Drives the fight camera. Each frame it moves to the shared player position, can sway around z,
 * and, once more than 15 heroes are listed, eases its orthographic size toward twice the distance
 * to the third-last hero. That target is never below cameraStart, and the size grows only while it
 * is under maxCamera. Other code nudges the size with CameraSize, replays a zoom-out from 3.5 with
 * CanmerDA, or shakes the camera with Gofozhenping.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class FightCamera : MonoBehaviour
{
    public bool goRotation;

    private float f = 0;
    private float f2 = 2f;
    public static FightCamera _fightCamera;

    private readonly float cameraStart=11.5f;//初始值
    private readonly float maxCamera=13;

    private float cameranow;
    
    private void Awake()
    {
        if (_fightCamera != null)
        {
            Destroy(this);
        }
        else
        {
            _fightCamera = this;
        }
        cameranow = cameraStart;

     
    }

    private void Start()
    {
        // Hides the playercq sprite by setting its alpha to zero; Hero_controller's Start also
        // sets this colour for the player's hero.
        eventhings.playercq.GetComponent<SpriteRenderer>( ).color = new Color(0,0,0,0);
    }

    internal void CameraSize(float size=0,float _size=0)//相机变化
    {
        // Adds size plus _size only while fewer than 15 heroes are listed. For example,
        // CameraSize(0.2f) with 10 heroes adds 0.2. With exactly 15 heroes, neither this method
        // nor the Update zoom changes the size.
        GetComponent<Camera>().orthographicSize += eventhings.heroTranS.Count < 15 ? size + _size : 0;
    }
    public void CanmerDA()
    {
        GetComponent<Camera>().orthographicSize = 3.5f;
        // Starts at 3.5, and each coroutine step adds 0.12 every 0.05 s until the size reaches
        // 8.5, which takes 42 steps, or about 2.1 s.
        StartCoroutine(CameraorthographicSize());
    }
    IEnumerator CameraorthographicSize()
    { 
        yield return new WaitForSeconds(0.05f);
        if (GetComponent<Camera>().orthographicSize < 8.5f)
        {
            GetComponent<Camera>().orthographicSize += 0.12f;
            StartCoroutine(CameraorthographicSize());
        }

    }

    internal void goforRotation(bool zhuan)//相机是否会旋转
    {
        // Resetting f restarts the sway from the start of its PingPong cycle.
        f = 0;
        if (zhuan)
        {
            goRotation = true;
        }
        else
        {
            goRotation = false;
            transform.rotation = Quaternion.identity;
        }
    }

    internal void Gofozhenping()
    {
        StartCoroutine(GofozhenpingIEnumerator());
    }

    internal IEnumerator GofozhenpingIEnumerator()
    {
        int i = 0;
        while (i<10)
        {
            // Each pass shifts the camera by 0.1 on x and y and then back, ten times over about
            // 0.4 s.
            yield return new WaitForSeconds(0.02f);
            transform.position += new Vector3(0.1f,0.1f);
            yield return new WaitForSeconds(0.02f);
            transform.position -= new Vector3(0.1f, 0.1f);
            i++;
        }
    }

    private void Update()
    {
        if (goRotation)
        {
            // PingPong(f, 2) minus 1 swings the z angle between -1 and 1 degree. Because f rises
            // by 0.3 per frame, one full cycle of 4 takes about 13 frames, so the speed depends on
            // the frame rate.
            f += 0.3f;
            transform.rotation = Quaternion.Euler(0, 0, Mathf.PingPong(f, f2) - f2 / 2);
        }

        transform.position = new Vector3(eventhings.playerPos.x, eventhings.playerPos.y, -10);
        if (eventhings.heroTranS.Count > 15)
        {
            // Targets twice the distance to the third-last hero. For example, a distance of 7
            // gives 14, while 5 gives 10, which is raised to 11.5. The size then steps by 0.03 per
            // frame.
            float c = Vector2.Distance(eventhings.heroTranS[eventhings.heroTranS.Count - 3].position, eventhings.playerPos);
            cameranow = c * 2 > cameraStart ? c * 2 : cameraStart;
            if (GetComponent<Camera>().orthographicSize > cameranow)
            {
                GetComponent<Camera>().orthographicSize-=0.03f;
            }
            else if (GetComponent<Camera>().orthographicSize < cameranow & GetComponent<Camera>().orthographicSize < maxCamera)
            {
                GetComponent<Camera>().orthographicSize += 0.03f;
            }
        }
    }

    
}
