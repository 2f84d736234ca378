/*
 * Sets a text message and remembers a sound name; PopSound plays that sound, or the "uiPop" sound
 * when Init was given none.
 */
using DC;
using UnityEngine;
using UnityEngine.UI;

public class MsgSimpleText : MonoBehaviour
{
    public Text msgText;

    private string popSound;
    
    public void PopSound()
    {
        if (!string.IsNullOrEmpty(popSound))
        {
            DCUtility.soundPopAtOrigin(popSound);
        }
        else
        {
            DCUtility.soundPopAtOrigin("uiPop");
        }
    }

    public void Init(string msg, string soundName = "")
    {
        msgText.text = msg;
        popSound = soundName;
    }
}
