/*
 * Shows the next ad reward amount. When its button is pressed, it plays a rewarded video ad and
 * grants that tier's reward. Each success adds the reward, records the claim time, advances
 * BucksRewardCount, opens the reward message and saves user data.
 */
using System;
using DC;
using DG.Tweening;
using UnityEngine;

public class UIUpperSide : MonoBehaviour
{
	public TextMesh bucksText;

	private void OnEnable()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        var uData = DataClass.Instance.userData;
        var appData = AppData.Instance;

        // Past the last tier the text is left as it was.
        if (uData.BucksRewardCount >= appData.adRewards.Length)
        {
            return;
        }

        var reward = appData.adRewards[uData.BucksRewardCount].reward;

        bucksText.text = string.Format($"X {reward.amount}");
	}

	public void ButtonAct_GetReward()
    {
		// Every tier of the last page is claimed, so no ad is offered until the tiers restart.
		if (DataClass.Instance.userData.BucksRewardCount >= AppData.Instance.adRewards.Length) return;
		if (ADSController.IsVideoReady())
        {
            ADSController.ShowVideo(success =>
            {
                DataClass.Instance.gameData.isFullScreenAdsDisplayed = false;
                if (success)
				{
					var uData = DataClass.Instance.userData;
					var appData = AppData.Instance;

        			// The tier is read again inside the callback, after the ad has finished.
        			var reward = appData.adRewards[uData.BucksRewardCount].reward;

					uData.AddCost(reward);
					uData.LastFreeBucksTime = DateTime.Now.ToOADate();

					uData.BucksRewardCount++;

					// Only the first page wraps: with three tiers, claiming tier 2 sets the count
					// to 3; on page 0 that becomes page 1 with count 0, while on page 1 the count
					// stays at 3.
					if(uData.BucksRewardCount >= appData.adRewards.Length)
					{
						if(uData.bucksRewardPage < 1)
						{
							uData.bucksRewardPage++;
							uData.BucksRewardCount = 0;
						}
					}

					var msgSuc = MenuProvider.Instance.OpenMenu("MsgGetRewardBucks");
					msgSuc.GetComponent<MsgGetRewardBucks>().Init(reward.amount, null);
					DataClass.Instance.SaveUserData();

					UpdateUI();
				}
            });
        }
        else
        {
            ToasterMessage.Instance.SetSimpleMessage("Your ad is not ready yet.", string.Empty);
        }
	}
}
