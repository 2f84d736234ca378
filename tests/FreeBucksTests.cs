/*
 * Covers the free-bucks reward through host input lines. Each claim opens a video ad, pays the
 * current tier and moves the count on, and the reward pop-up and the top-bar timer gauge show the
 * result. The reward-ads menu walks two pages of five tiers, and after that no button opens
 * another ad. When no ad is ready, the claim only shows a toast. Every test starts from GameTest's
 * fresh boot with 100 bucks.
 */
using UnityEngine.Advertisements;
using Xunit;

public class FreeBucksTests : GameTest
{
	[Fact]
	public void AWatchedAdPaysTheNextTier()
	{
		Assert.Contains("upperSide/bucksText: X 5", Screen());
		Do("press upperSide ButtonAct_GetReward");
		Assert.Contains("Unity Ads: video opened", Log.ToString());
		// The boot's 100 bucks plus the first tier's 5 gives 105.
		Assert.Equal(105, User.Bucks);
		Assert.Contains("MsgGetRewardBucks/bucksText: +5", Screen());
		// After one claim the top bar already offers the next tier, 10.
		Assert.Contains("upperSide/bucksText: X 10", Screen());
		Assert.Contains("freeBucksBtn/timeGauge/timeText: 5:00", Screen());
		// Watching a rewarded video must not leave the full-screen-ads flag set.
		Assert.False(Game.isFullScreenAdsDisplayed);
		// Leaving for the shop destroys the pop-up; the next claim opens a new one.
		Do("press fsmMain SendEvent SHOP", "wait 1", "back", "wait 1", "press upperSide ButtonAct_GetReward");
		Assert.Contains("MsgGetRewardBucks/bucksText: +10", Screen());
		// Start() is a cold restart on the same save folder, so 100 + 5 + 10 = 115 and a count of
		// 2 prove both claims were saved.
		Start();
		Assert.Equal(115, User.Bucks);
		Assert.Equal(2, User.BucksRewardCount);
	}

	[Fact]
	public void TheTiersRunTwiceADayThenTheTimerGoes()
	{
		Do("press fsmMain SendEvent FREE_BUCKS");
		UIRewardAds ads = Menu<UIRewardAds>("MenuRewardAds");
		// Only the first slot is free of a countdown; the second already shows its timer text.
		Assert.False(ads.slots[0].timeText.gameObject.activeSelf);
		Assert.True(ads.slots[1].timeText.gameObject.activeSelf);
		for (int i = 0; i < 5; i++)
			Do("press MenuRewardAds ButtonAct_GetReward");
		// Five claims take 100 to 180, so the first page pays 80 in all, then the page turns to 1
		// and the count goes back to 0.
		Assert.Equal(180, User.Bucks);
		Assert.Equal(1, User.bucksRewardPage);
		Assert.Equal(0, User.BucksRewardCount);
		Assert.True(ads.timerAnchor.gameObject.activeSelf);
		for (int i = 0; i < 5; i++)
			Do("press MenuRewardAds ButtonAct_GetReward");
		// The second page pays another 80 (180 to 260); its count stays at 5 and the timer hides,
		// since nothing is left to wait for.
		Assert.Equal(260, User.Bucks);
		Assert.Equal(5, User.BucksRewardCount);
		Assert.False(ads.timerAnchor.gameObject.activeSelf);
		Assert.True(ads.slots[4].bgSpr.color == UnityEngine.Color.white);
		// With every tier claimed, neither button offers another ad.
		Do("press MenuRewardAds ButtonAct_GetReward", "back", "wait 0.5", "back", "press upperSide ButtonAct_GetReward");
		// Ten opened videos, one for each claimed tier, show that the eleventh menu press and the
		// top-bar press opened no ad.
		Assert.Equal(10, System.Text.RegularExpressions.Regex.Matches(Log.ToString(), "video opened").Count);
		Assert.Equal("fsmMain", Top);
		DCTab gauge = Menu<UIFreeBucksBtn>("freeBucksBtn").gaugeTab;
		// With every tier spent, the top-bar gauge shows its third tab instead of the first.
		Assert.True(gauge.tabs[2].activeSelf);
		Assert.False(gauge.tabs[0].activeSelf);
	}

	[Fact]
	public void NoAdReadyGivesAToastAndNothingElse()
	{
		// Both ad providers show their rewarded video here, before any press, so the presses below
		// find no ad ready.
		Advertisement.Show("rewardedVideo", null);
		GoogleMobileAds.Api.RewardBasedVideoAd.Instance.Show();
		Do("press upperSide ButtonAct_GetReward");
		Assert.Contains("msgText: Your ad is not ready yet.", Screen());
		Do("press fsmMain SendEvent FREE_BUCKS", "press MenuRewardAds ButtonAct_GetReward");
		// Neither the top-bar button nor the menu button pays anything or opens the reward pop-up.
		Assert.Equal(100, User.Bucks);
		Assert.Equal(0, User.BucksRewardCount);
		Assert.False(Shown("MsgGetRewardBucks"));
	}
}
