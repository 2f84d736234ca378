/*
 * Waits destroyTime seconds after Init or after each enable, then hands its sprite, message and
 * sound to ToasterMessage and asks MenuProvider to destroy its own menu transform. Init chooses
 * whether the wait uses scaled game time or real time since startup.
 */
using DC;
using UnityEngine;
using UnityEngine.UI;

public class ImgMsgTextDelayed : MonoBehaviour
{
    public float destroyTime;
    public Sprite spr;
    public string msg;
    public string sound;

    private float startTime;
    private bool isCompleted = false;
    private bool isRealTime = false;

    public void Quit()
    {
        MenuProvider.Instance.DestroyMenu(transform);
    }

    public void Init(float _destroyTime, Sprite _spr, string _msg, string _sound, bool _isRealTime = false)
    {
        destroyTime = _destroyTime;
        spr = _spr;
        msg = _msg;
        sound = _sound;
        isRealTime = _isRealTime;
        isCompleted = false;
        if (isRealTime)
        {
            startTime = Time.realtimeSinceStartup;
        }
        else
        {
            startTime = Time.time;
        }
    }
    
    private void OnEnable()
    {
        isCompleted = false;
        if (isRealTime)
        {
            startTime = Time.realtimeSinceStartup;
        }
        else
        {
            startTime = Time.time;
        }
    }

    private void Update()
    {
        if (isCompleted)
        {
            return;
        }
        // Elapsed time must strictly exceed destroyTime: with destroyTime 2 and a start at 10, the
        // toast fires on the first frame after 12.
        if (isRealTime && (Time.realtimeSinceStartup - startTime > destroyTime) || !isRealTime && (Time.time - startTime > destroyTime))
        {
            isCompleted = true;
            ToasterMessage.Instance.SetImageMessage(spr, msg, sound);
            Quit();
        }
    }
}
