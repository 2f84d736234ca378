/*
 * Fills an image-and-text message view and keeps an optional sound name for PopSound to play
 * later, so Init must run before PopSound.
 */
using DC;
using UnityEngine;
using UnityEngine.UI;

public class ImgMsgText : MonoBehaviour
{
    public Image img;
    public Text msgText;

    private string popSound;

    public void PopSound()
    {
        if (!string.IsNullOrEmpty(popSound))
        {
            DCUtility.soundPopAtOrigin(popSound);
        }
    }

    public void Init(Sprite spr, string msg, string soundName = "")
    {
        img.sprite = spr;
        msgText.text = msg;
        popSound = soundName;
    }
}
