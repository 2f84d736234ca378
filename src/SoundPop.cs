/*
 * Plays the named sound once per enable, on the first frame where game time passes delayTime after
 * OnEnable; re-enabling arms it again.
 */
using DC;
using UnityEngine;

public class SoundPop : MonoBehaviour
{
    public float delayTime = 0.01f;
    public string sndName;

    private float startTime;
    private bool isPoped = false;

    private void OnEnable()
    {
        isPoped = false;
        startTime = Time.time;
    }

    private void Update()
    {
        if (isPoped)
        {
            return;
        }
        if (Time.time > startTime + delayTime)
        {
            isPoped = true;
            DCUtility.soundPopAtOrigin(sndName);
        }
    }
}
