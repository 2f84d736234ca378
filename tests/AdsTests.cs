/*
 * Checks when banners and interstitial ads appear by sending commands to the running game and
 * counting matching lines in its log. A banner hides during a game and returns on the main menu,
 * and an interstitial follows a game's end. An ad-free flag stops both, and an interstitial shows
 * only once one has been loaded. Count matches a pattern against the whole log, so each expected
 * number is a running total since the log was last cleared.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
	int Count(string line) => Regex.Matches(Log.ToString(), line).Count;

	// Plays stage stageNum to its end: six shots on the centre (a win) or off the target (a loss, given up).
	static void Play(int stageNum, bool win)
	{
		StageTests.StartStage(stageNum);
		StageTests.Shoot(6, win ? 0f : 1.2f);
		// A lost stage is given up through the retry menu's forgive button, so a loss also reaches
		// the result state.
		if (!win)
			Do("press MenuStageRetry ButtonAct_Forgive");
		Do("wait 1.5");
		Assert.Equal("stageResult", State);
	}

	[Fact]
	public void BannerHidesInGamesAndInterstitialsShowAtAGameEndOrAWinFromStageThree()
	{
		Transform top = UIAnchor.anchor.topAnchor;
		Assert.Equal(1, Count("banner shown"));
		// The top anchor sits below 0 while the banner shows and returns to exactly 0 when it
		// hides.
		Assert.True(top.localPosition.y < 0f);
		Play(0, false);
		Assert.Equal(1, Count("banner hidden"));
		Assert.Equal(0f, top.localPosition.y);
		Assert.Equal(1, Count("interstitial shown"));
		Do("back");
		Assert.Equal("main", State);
		Assert.Equal(2, Count("banner shown"));
		Assert.True(top.localPosition.y < 0f);
		// A win on stage 2 leaves the total at 1, and a win on stage 3 raises it to 2.
		Play(2, true);
		Assert.Equal(1, Count("interstitial shown"));
		Do("back");
		Play(3, true);
		Assert.Equal(2, Count("interstitial shown"));
	}

	[Fact]
	public void AnAdFreePlayerNeverGetsABannerNorAnInterstitial()
	{
		User.SetFlag("InApp", 1);
		DataClass.Instance.SaveUserData();
		Start();
		Log.GetStringBuilder().Clear();
		Play(3, true);
		Do("back");
		Assert.Equal("main", State);
		Play(0, false);
		Assert.Equal(0, Count("(?i)banner"));
		Assert.Equal(0, Count("interstitial shown"));
	}

	[Fact]
	public void InitLoadsAdMobsVideoThenItsInterstitialAndAnInterstitialIsShownOnlyOnceLoaded()
	{
		Advertisement.Show("rewardedVideo", null);
		Do("press upperSide ButtonAct_GetReward");
		Assert.Equal(1, Count("AdMob: rewarded video shown"));
		// Bucks go from 100 to 105, so the two calls above paid one reward.
		Assert.Equal(105, User.Bucks);
		ADSController.EndGameShowAds();
		// Before RequestAds, the end-of-game calls only log that the interstitial is not ready;
		// over the test, that message and a shown interstitial each appear twice.
		ADSController.EndGameShowAds();
		Assert.Contains("Interstitial is not ready yet", Log.ToString());
		ADSController.RequestAds();
		Do("wait 0.1");
		ADSController.ShowInterstitial();
		ADSController.ShowInterstitial();
		Assert.Equal(2, Count("interstitial shown"));
		Assert.Equal(2, Count("Interstitial is not ready yet"));
	}
}
