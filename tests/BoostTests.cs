/*
 * Checks the boost dialog opened from versus selection. It covers buying a level with coins, the
 * rising price per level, the detour to the shop when coins run short, and a raise paid for by a
 * rewarded ad. Each test drives the game with press and wait commands and reads balances, boost
 * levels and the text on screen.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class BoostTests : GameTest
{
	[Fact]
	public void APaidBoostIsRaisedAndLastsIntoTheMatch()
	{
		VersusTests.Select("selectSlot0");
		Do("press fsmVsSelect SendEvent BOOST_ZOOM");
		Assert.Contains("MenuDialogueBoost(Clone)/firstEffectText: +10<size=36>%</size>", Screen());
		Assert.Contains("MenuDialogueBoost(Clone)/upgradeCost/amountText: 500", Screen());
		Assert.Contains("effectDescText: Zooms the scope in for this match.", Screen());
		Assert.True(GameControl.Instance.boostMenuIsPop);
		// A second tap before the dialog goes is ignored.
		HostInput.Press("MenuDialogueBoost", "ButtonAct_Upgrade");
		Do("press MenuDialogueBoost ButtonAct_Upgrade");
		// Level 1 costs 500, so the starting 3000 coins fall to 2500; the double press raised the
		// level only once.
		Assert.Equal(2500, User.Coin);
		Assert.Equal(1, Game.GetBoostLevel("zoom"));
		Assert.False(Shown("MenuDialogueBoost"));
		Assert.False(GameControl.Instance.boostMenuIsPop);
		// At the last level the button opens no dialog.
		for (int i = 0; i < 3; i++)
			Do("press fsmVsSelect SendEvent BOOST_ZOOM", "press MenuDialogueBoost ButtonAct_Upgrade");
		// Of the three rounds, two raise the level to 2 and 3, and the third finds the last level.
		Assert.Equal(3, Game.GetBoostLevel("zoom"));
		Assert.False(Shown("MenuDialogueBoost"));
		Assert.Equal("startInfo", State);
		User.equippedItemList.Add("rifle01");
		Do("press fsmVsSelect SendEvent START", "wait 6");
		Assert.Equal("fsmVs", Top);
		Assert.Equal(3, Game.GetBoostLevel("zoom"));
		// In the match, level 3 shows +30%, ten per level, matching the dialog's +10 at level 1.
		Assert.Contains("optionDisplay/Distance/effectText: +30%", Screen());
		Assert.Contains("optionDisplay/Accuracy/effectText: +5%", Screen());
		Assert.False(Shown("optionDisplay/WindShieldDis"));
	}

	[Fact]
	public void TheNextLevelCostsMoreAndAShortBalanceLeadsToTheShop()
	{
		VersusTests.Select("selectSlot0");
		Do("press fsmVsSelect SendEvent BOOST_ZOOM", "press MenuDialogueBoost ButtonAct_Upgrade", "press fsmVsSelect SendEvent BOOST_ZOOM");
		Assert.Contains("prevEffectText: +10<size=32>%</size>", Screen());
		Assert.Contains("nextEffectText: +20<size=36>%</size>", Screen());
		// Level 2 costs 1500, three times the 500 of level 1, so 1000 coins are refused below.
		Assert.Contains("upgradeCost/amountText: 1500", Screen());
		User.Coin = 1000;
		Do("press MenuDialogueBoost ButtonAct_Upgrade");
		Assert.False(Shown("MenuDialogueBoost"));
		Assert.Equal(1000, User.Coin);
		Assert.Equal(1, Game.GetBoostLevel("zoom"));
		Assert.Contains("contentsText: Not enough coins. Go to the shop?", Screen());
		Do("press MenuDialogue ButtonActSelect 0");
		Assert.Equal("fsmShop", Top);
		// Short coins open the shop on tab 8, while CreditShopTests expects tab 7 when bucks run
		// short.
		Assert.Equal(8, UIShop._currentTab);
	}

	[Fact]
	public void AWatchedAdRaisesTheBoostOnceAndNoAdRaisesNothing()
	{
		VersusTests.Select("selectSlot0");
		Do("press fsmVsSelect SendEvent BOOST_SLOW");
		HostInput.Press("MenuDialogueBoost", "ButtonAct_AdRward");
		HostInput.Press("MenuDialogueBoost", "ButtonAct_AdRward");
		Do("wait 0.1");
		Assert.Equal(1, Game.GetBoostLevel("slow"));
		// Two presses before the wait open one video and raise the level once, with no coins
		// spent.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Log.ToString(), "video opened"));
		Assert.Equal(3000, User.Coin);
		Assert.False(Shown("MenuDialogueBoost"));
		Assert.False(Game.isFullScreenAdsDisplayed);
		// After both ad services have shown their videos outside the dialog, the next ad press
		// raises nothing.
		Advertisement.Show("rewardedVideo", null);
		GoogleMobileAds.Api.RewardBasedVideoAd.Instance.Show();
		Do("press fsmVsSelect SendEvent BOOST_SLOW", "press MenuDialogueBoost ButtonAct_AdRward");
		Assert.Equal(1, Game.GetBoostLevel("slow"));
		Assert.False(Shown("MenuDialogueBoost"));
	}
}
