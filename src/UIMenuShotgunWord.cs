/*
 * Shows a localized word on a background that is sized to fit the text, then removes itself after
 * 1.2 seconds through MenuProvider. The size fitter runs for one frame; after that its measured
 * size is copied to the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMenuShotgunWord : MonoBehaviour {

    public Image bgImg;
    public Text wordText;
    public ContentSizeFitter sizeFitter;

    public void Init (string word) {
        sizeFitter.enabled = true;
        wordText.text = Localization.Get(word);
        StartCoroutine(RectFit());
        Invoke("DestroyMessage", 1.2f);
    }

    IEnumerator RectFit () {
        // Waiting until the end of the frame gives the enabled ContentSizeFitter time to resize
        // the text. For example, a 200x40 text rect gives a 260x70 background.
        yield return new WaitForEndOfFrame();
        sizeFitter.enabled = false;
        RectTransform textRect = wordText.transform as RectTransform;
        (bgImg.transform as RectTransform).sizeDelta = new Vector2(textRect.sizeDelta.x + 60, textRect.sizeDelta.y + 30);
    }

    void DestroyMessage () {
        MenuProvider.Instance.DestroyMenu (transform);
    }
}
