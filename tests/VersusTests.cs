/*
 * Drives the versus mode through scripted input strings passed to Do, then checks the results
 * through State, Top, Screen, User and the game's scoreboards. The tests open the versus list from
 * the main menu with Select, step time with wait commands, shoot through StageTests, and assert on
 * the text on screen and on the coin and bucks balances. StartMatch expects the start info to be
 * open already.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class VersusTests : GameTest
{
	/// <summary>
	/// Opens the versus list from the main menu and presses one slot in the same Do call, so the
	/// caller must be on the main menu.
	/// </summary>
	internal static void Select(string slot)
	{
		Do("press fsmMain SendEvent VS", "press " + slot + " ButtonAct_Select");
	}

	// From the start info: start, match, the 3 s intro, then the first aim.
	static void StartMatch()
	{
		Do("press MenuVsStartInfo ButtonAct_Start", "wait 6");
	}

	/// <summary>
	/// A nonzero off pushes the aim away from the centre; 1.2 makes every shot score 0, as the
	/// losing tests show.
	/// </summary>
	static void Shoot(int shots, float off = 0f)
	{
		StageTests.Shoot(shots, off);
	}

	[Fact]
	public void AVersusMatchChargesTheFeeAndPaysTheWinner()
	{
		Select("selectSlot0");
		Assert.Equal("startInfo", State);
		Assert.Contains("MenuVsStartInfo/rewardText: 200", Screen());
		// The start info shows the balance after the fee (3000 - 100 = 2900), but User.Coin only
		// drops once the match starts.
		Do("wait 0.6");
		Assert.Contains("coinText/text: 2900", Screen());
		Assert.Equal(3000, User.Coin);
		Do("press MenuVsStartInfo ButtonAct_Start");
		Assert.Equal("loading", State);
		Do("wait 2.6");
		Assert.Equal("fsmVs", Top);
		Assert.Equal(2900, User.Coin);
		Assert.Contains("MenuVsInfo/vsNameText: " + Game.vsPlayerData.name, Screen());
		Do("wait 3.4");
		Assert.Equal("waitForTouch", State);
		Assert.Contains("MenuVsShotPhase/shotCountText: BATTLE", Screen());
		// Six shots at the centre score 10 each, 60 in total.
		Shoot(6);
		Assert.Contains("MenuScoreboardVS/scoreText0: 60", Screen());
		int opponent = (int)Game.scoreboardList[1].GetTotalScore();
		// Every value in 6 to 59 is below the player's 60, so the player wins.
		Assert.InRange(opponent, 6, 59);
		Assert.Contains("MenuScoreboardVS/scoreText1: " + opponent, Screen());
		Assert.Equal(6, Game.scoreboardList[1].shotCount);
		Do("wait 1.5");
		Assert.Contains("MenuVsResult/resultText: You Win!", Screen());
		Assert.Contains("MenuVsResult/matchRewardCost: 200", Screen());
		Assert.Contains("MenuVsResult/totalMatchReward: 200", Screen());
		// The fee is not refunded, so the balance is 2900 + 200 = 3100.
		Assert.Equal(3100, User.Coin);
		Do("back", "wait 0.6");
		Assert.Equal("fsmVsSelect", Top);
		Assert.Equal("open", State);
		Assert.Contains("coinText/text: 3100", Screen());
		Start();
		Assert.Equal(200, User.rifleVSTotalReward);
	}

	[Fact]
	public void SlotsLockByLevelAndAFeeThatCantBePaidSendsToTheShop()
	{
		Select("selectSlot1");
		Assert.Equal("open", State);
		Assert.Contains("MenuDialogueSimple(Clone)/contentsText: " + Localization.Get("unlockVsCond"), Screen());
		Do("press MenuDialogueSimple ButtonActSelect 0", "press selectSlot0 ButtonAct_Select", "back");
		Assert.Equal("startInfo", State);
		Do("press MenuVsStartInfo ButtonAct_Back", "wait 0.6");
		Assert.Equal("open", State);
		Assert.Contains("coinText/text: 3000", Screen());
		// The experience unlocks slots 1 and 2; 40 bucks stays under slot 2's fee, so the shop
		// dialogue opens instead of the start info.
		User.level.AddExp(2700);
		User.Bucks = 40;
		Do("back", "press fsmMain SendEvent VS");
		Assert.Contains("selectSlot1/gameFeeCost/amountText: 1000", Screen());
		Do("press selectSlot2 ButtonAct_Select");
		Assert.Equal("open", State);
		Assert.Contains("contentsText: " + Localization.Get("notEnoughBucks"), Screen());
		Do("press MenuDialogue ButtonActSelect 0");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(7, UIShop._currentTab);
	}

	[Fact]
	public void TheStartInfoChecksTheFeeAgainAndShowsTheBalanceAfterIt()
	{
		User.level.AddExp(2700);
		Select("selectSlot2");
		Do("wait 0.6");
		// The bucks text already subtracts slot 2's fee of 50.
		Assert.Contains("buckText/text: 50", Screen());
		Assert.Contains("coinText/text: 3000", Screen());
		// One buck short of the fee: Start is refused and the state stays at startInfo.
		User.Bucks = 49;
		Do("press MenuVsStartInfo ButtonAct_Start");
		Assert.Equal("startInfo", State);
		Assert.Contains("contentsText: " + Localization.Get("notEnoughBucks"), Screen());
		Do("press MenuDialogue ButtonActSelect 1");
		User.Bucks = 100;
		StartMatch();
		// 100 - 50 = 50; the fee is charged only on the second, paid start.
		Assert.Equal(50, User.Bucks);
	}

	[Fact]
	public void TheSearchFindsABotAtOnceAndTheIntroStartsTheMatchAfterThreeSeconds()
	{
		Select("selectSlot0");
		MenuVsStartInfo info = Menu<MenuVsStartInfo>("MenuVsStartInfo");
		Do("press MenuVsStartInfo ButtonAct_Start");
		Assert.Equal("loading", State);
		// The bot is matched at once, while the state is still loading.
		Assert.True(Game.vsPlayerData.isBot && Game.isVSReady);
		Assert.True(info.profileTrans[1].gameObject.activeSelf && info.stateTab.tabs[1].activeSelf);
		Assert.False(info.boostAnchor.activeSelf);
		Do("wait 1.6");
		Assert.Equal("matched", State);
		Assert.True(info.stateTab.tabs[2].activeSelf);
		Assert.Equal(Quaternion.identity, info.profileTrans[1].localRotation);
		Assert.Contains("sound success", Log.ToString());
		Do("wait 1");
		Assert.Equal("init", State);
		// Init lasts the 3 s intro: still init after 2.8 s, waitForTouch by 3.1 s.
		Do("wait 2.8");
		Assert.Equal("init", State);
		Do("wait 0.3");
		Assert.Equal("waitForTouch", State);
	}

	[Fact]
	public void MissesLoseOnTheOpponentsShotsAndRetryHidesWhenAnotherFeeCantBePaid()
	{
		// 150 coins pay the 100 fee and leave 50, too little for a retry, so exit moves to the
		// centre.
		User.Coin = 150;
		Select("selectSlot0");
		StartMatch();
		Shoot(6, 1.2f);
		Do("wait 1.5");
		Assert.Equal("result", State);
		Assert.Contains("MenuVsResult/scoreText0: 0", Screen());
		Assert.Contains("resultText: You Lose", Screen());
		Assert.Contains("matchRewardCost: 0", Screen());
		Assert.Equal(50, User.Coin);
		UIVsResult result = Menu<UIVsResult>("MenuVsResult");
		Assert.False(result.retryBtn.gameObject.activeSelf);
		Assert.Equal(new Vector3(0f, -400f, 0f), result.exitBtn.localPosition);
		// The next result, with the fee to spare, shows retry again and exit back in its place.
		User.Coin = 3000;
		// Two backs leave the result and the versus list, because Select starts from the main
		// menu.
		Do("back", "wait 0.6", "back", "wait 0.6");
		Select("selectSlot0");
		StartMatch();
		Shoot(6, 1.2f);
		Do("wait 1.5");
		Assert.Equal("result", State);
		Assert.True(result.retryBtn.gameObject.activeSelf);
		Assert.Equal(new Vector3(150f, -400f, 0f), result.exitBtn.localPosition);
	}

	[Fact]
	public void TheScoreboardShowsEachShotAndSwitchesToTheShootOffLayout()
	{
		Select("selectSlot0");
		StartMatch();
		UIScoreboardVS board = Menu<UIScoreboardVS>("MenuScoreboardVS");
		Assert.All(board.shotCountText, t => Assert.False(t.gameObject.activeSelf));
		Shoot(2);
		Assert.True(board.shotCountText[1].gameObject.activeSelf);
		Assert.False(board.shotCountText[2].gameObject.activeSelf);
		// Marks are indexed from 0, so the second shot's score appears at index 1.
		Assert.Equal(Game.scoreboardList[0].GetProperScore(1).ToString(), board.shotCountText[1].text);
		// The opponent keeps level with the player: the regular shots end in a tie, and so does the shoot-off.
		Game.OnScoreDataFinalChange.OnAction += i =>
		{
			if (i == 1)
				Game.scoreboardList[1].scoreList = new List<float>(Game.scoreboardList[0].scoreList);
		};
		// Four more shots complete the six regular shots with a tie, which starts the shoot-off.
		Shoot(4);
		Assert.True(Game.IsShootOffMode);
		Assert.Equal("waitForTouch", State);
		Assert.True(board.shootOffModeMark[0].tabs[1].activeSelf);
		Assert.False(board.shotCountText[0].gameObject.activeSelf);
		Assert.Contains("MenuVsShotPhase/readyText: " + Localization.Get("shootOff"), Screen());
		Assert.Contains("MenuVsShotPhase/shotCountText: SHOT<size=80><color=#FFee55> 1</color></size>", Screen());
		Assert.Contains("MenuScoreboardVS/scoreText0: 0", Screen());
		Shoot(1);
		Assert.True(board.shotCountText[12].gameObject.activeSelf && board.shotCountText[14].gameObject.activeSelf);
		Assert.False(board.shotCountText[13].gameObject.activeSelf);
		Shoot(1);
		Do("wait 1.5");
		Assert.Equal("result", State);
		// Two shoot-off shots of 10 each make 20; the copied opponent ties again, and that tie
		// ends as a loss.
		Assert.Contains("MenuVsResult/scoreText0: 20", Screen());
		Assert.Contains("resultText: You Lose", Screen());
	}
}
