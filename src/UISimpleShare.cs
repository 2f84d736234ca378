/*
 * Offers a one-time reward for sharing, shown while the "Visit" flag is below zero. The language
 * decides which share button is visible and which share page opens. After the share page opens,
 * DealyReward covers the screen for three seconds, then sets the flag, grants 100 bucks, saves,
 * and hides the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UISimpleShare : MonoBehaviour {
    public GameObject freeBucksObj;
    public GameObject twitterObj;
    public GameObject facebookBtnObj;

    void OnEnable()
    {
         // The reward counts as unclaimed only while the flag is negative; DealyReward sets it to
         // 1, which ends availability.
         bool rewardAvailable = (DataClass.Instance.userData.GetFlag("Visit") < 0);
        
        // Japanese shows the first share button and every other language shows the second; both
        // stay hidden once the reward is claimed.
        if (SettingData.Instance.language.Equals("japanese"))
        {
            this.twitterObj.SetActive(rewardAvailable);
            this.facebookBtnObj.SetActive(false);
        }
        else
        {
            this.twitterObj.SetActive(false);
            this.facebookBtnObj.SetActive(rewardAvailable);
        }
        this.freeBucksObj.SetActive(rewardAvailable);
    }

    public void ButtonAct_visit()
    {  
        UIDialogue uiDialogue = MenuProvider.Instance.InstanceMenu("MenuDialogueNoPause","UIAnchor").GetComponent<UIDialogue>();
        uiDialogue.Init(Localization.Get("share"), Localization.Get("shareDesc"), Localization.Get("yes"), Localization.Get("no"), (num) =>
        {
            // Only answer 0 (the first button, "yes") opens a share page.
            if (num == 0)
            {
                if (SettingData.Instance.language.Equals("japanese"))
                {
                    StartCoroutine(OpenURL(@"https://twitter.com/intent/tweet?text=[シューティンググラウンド3D http://app.example/get  <<Android Free]&hashtags=シューティンググラウンド3D&url=https://share.example/statuses/1&original_referer=")); // JP Twitter
                }
                else if (SettingData.Instance.language.Equals("korean"))
                {
                    StartCoroutine(OpenURL(@"https://www.facebook.com/sharer/sharer.php?u=https://video.example/videos/1")); // KR FB
                }
                else
                {
                    StartCoroutine(OpenURL(@"https://www.facebook.com/sharer/sharer.php?u=https://video.example/videos/2")); // FB
                }

                // This is checked again here, so later shares still open the page but grant
                // nothing once the flag is set.
                if (DataClass.Instance.userData.GetFlag("Visit") < 0)
                {
                    StartCoroutine(this.DealyReward());
                }
            }
        });
    }

    /// <summary>
    /// The cover menu is shown for three seconds before the reward is granted; the flag and bucks
    /// are changed together and saved before the message appears.
    /// </summary>
    IEnumerator DealyReward()
    {
        var cover = MenuProvider.Instance.InstanceMenu("coverAnim", "UIAnchor");
        yield return new WaitForSeconds(3.0f);

        MenuProvider.Instance.DestroyMenu(cover);
        DataClass.Instance.userData.SetFlag("Visit", 1);
        DataClass.Instance.userData.AddCost(DCCostType.Bucks, 100);
        DataClass.Instance.SaveUserData();
        freeBucksObj.SetActive(false);
        this.twitterObj.SetActive(false);
        this.facebookBtnObj.SetActive(false);

        Transform mMenu = MenuProvider.Instance.OpenMenu("MsgGetRewardBucks");
        mMenu.GetComponent<MsgGetRewardBucks>().Init(100, null);
    }

    IEnumerator OpenURL(string url)
    {
        // The URL opens at the end of the frame, after the dialog callback has finished.
        yield return new WaitForEndOfFrame();
        Debug.Log("url:" + url);
        Application.OpenURL(url);
    }
}
