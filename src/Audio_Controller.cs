/*
 * Holds the bullet and button clips behind one static instance: the first Awake claims _myAUD, and
 * later copies remove only this component. BulletMP3 maps a gun ID to a clip, and the two button
 * methods play their clip through the attached AudioSource.
 */
using UnityEngine;

public class Audio_Controller : MonoBehaviour
{
    public AudioClip bullet01, bullet02, bullet03, bullet04, bullet05;
    public AudioClip button01, button02;

    public static Audio_Controller _myAUD;

    private void Awake()
    {
        if (_myAUD==null)
        {
            _myAUD = this;
        }
        else
        {
            Destroy(this);
        }
    }

    internal AudioClip BulletMP3(int Gunid)
    {
        switch (Gunid)
        {
            case 1:
                return bullet01;
            case 2:
                return bullet02;
            case 3:
                return bullet03;
            case 4:
                return bullet04;
            case 5:
                return bullet05;
        }
        // Any ID outside 1 to 5, such as 0 or a negative number, falls back to bullet01.
        return bullet01;
    }

    public void ButtonMp3Play()
    {
        GetComponent<AudioSource>().clip = button01;
        GetComponent<AudioSource>().Play();
    }

    public void Button02Mp3Play()
    {
        GetComponent<AudioSource>().clip = button02;
        GetComponent<AudioSource>().Play();
    }

}
