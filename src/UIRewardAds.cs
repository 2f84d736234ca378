/*
 * Shows the tiers of ad-reward bucks and lets the player claim the next one by watching a rewarded
 * video. BucksRewardCount marks the next unclaimed tier. Tiers below it are drawn claimed, the
 * tier at it hosts the wait-timer gauge, and later tiers are drawn dimmed. A successful video
 * grants that tier's reward, stores the claim time, advances the count, saves the user data and
 * redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIRewardAds : MonoBehaviour
{
	[Serializable]
	public struct RewardSlot
	{
		public TextMesh timeText;
		public DCCostUI rewardCost;

		public SpriteRenderer bgSpr;

		public void Init(AppData.RewardBucks rewardInfo, int type)
		{
			timeText.text = string.Format("<size=18>{0}</size> {1}",Localization.Get("time"), DCUtility.GetTimeString(rewardInfo.waitTime));
			rewardCost.Cost = rewardInfo.reward;

			// Only type 0 (already claimed) keeps a white background; type 1 hides its time text
			// because the timer gauge is placed there.
			bgSpr.color = type == 0 ? Color.white : new Color(0.25f, 0.25f, 0.25f, 1f);

			timeText.gameObject.SetActive(type != 1);
		}
	}

	public RewardSlot[] slots;
	public Transform timerAnchor;
	public Text rewardTitle;
	public UITimeGauge timeGauge;

	void OnEnable()
	{
		// The display is skipped until StartFlag.isStart is set.
		if (StartFlag.isStart == false)
		{
			return;
		}
		UpdateUI();
	}

	void UpdateUI()
	{
		var user = DataClass.Instance.userData;
		AppData app = AppData.Instance;

		rewardTitle.text = Localization.Get("rewardInfo");

		for (int i = 0; i < slots.Length; ++i)
		{
			// Slots and adRewards are matched by index. With a count of 2, slots 0 and 1 get type
			// 0, slot 2 gets type 1 and the rest get type 2.
			slots[i].Init(app.adRewards[i], i < user.BucksRewardCount ? 0 : (i == user.BucksRewardCount ? 1 : 2));
		}

		if (user.BucksRewardCount >= app.adRewards.Length)
		{
			timerAnchor.gameObject.SetActive(false);
		}
		else
		{
			timerAnchor.gameObject.SetActive(true);
			// The timer is placed 6 units to the left of the current tier's time text and counts
			// that tier's wait time from the last claim.
			timerAnchor.position = slots[user.BucksRewardCount].timeText.transform.position - new Vector3(6f, 0f, 0f);

			timeGauge.Init(user.LastFreeBucksTime, app.adRewards[user.BucksRewardCount].waitTime);
		}

	}

	public void ButtonAct_GetReward()
	{
		// Every tier of the last page is claimed, so no ad is offered until the tiers restart.
		if (DataClass.Instance.userData.BucksRewardCount >= AppData.Instance.adRewards.Length) return;
		if (ADSController.IsVideoReady())
		{
			ADSController.ShowVideo((success) =>
			{
				DataClass.Instance.gameData.isFullScreenAdsDisplayed = false;
				if (success == true)
				{
					var user = DataClass.Instance.userData;
					AppData app = AppData.Instance;
					DCCost reward = app.adRewards[user.BucksRewardCount].reward;
					user.AddCost(reward);
					// The claim time is stored as an OLE Automation date, which is what UpdateUI
					// passes to the gauge.
					user.LastFreeBucksTime = DateTime.Now.ToOADate();
					user.BucksRewardCount++;

					// After the last tier of the first page, the page advances and the count
					// restarts at 0. On any later page the count stays at the end, and further
					// claims are refused.
					if (user.BucksRewardCount >= app.adRewards.Length && user.bucksRewardPage < 1)
					{
						user.bucksRewardPage++;
						user.BucksRewardCount = 0;
					}
					Transform messageBox = MenuProvider.Instance.OpenMenu("MsgGetRewardBucks");
					messageBox.GetComponent<MsgGetRewardBucks>().Init(reward.amount, null);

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
