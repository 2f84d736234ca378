/*
 * Plays stages with the StageTests helpers and checks the result screens: the coins and experience
 * paid, new stars and best score, the next stage unlocked, and what is still there after a
 * restart. Play starts a stage, fires a number of centre shots and waits 1.5 s for the result;
 * Close presses a popup's close button and gives it 0.5 s to go. The final stage (index 9) is
 * checked for its ranking of the player against the five other entries of scoreboardList, the
 * medal reward in bucks, tie-breaking, and the failed screen. Level-up popups are checked to
 * appear one after another as each is closed.
 */
using GameService;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The stage result and the final stage's result.</summary>
public class StageResultTests : GameTest
{
	static void Play(int stageNum, int shots)
	{
		StageTests.StartStage(stageNum);
		StageTests.Shoot(shots);
		Do("wait 1.5");
	}

	static void Close(string popup)
	{
		Do("press " + popup + " ButtonAct_Close", "wait 0.5");
	}

	[Fact]
	public void ClearedStagePaysOpensTheNextStageAndKeepsItAfterRestart()
	{
		Play(0, 6);
		Assert.Equal("stageResult", State);
		string s = Screen();
		// Six centre shots of 10 make 60, paid as 60 experience (60/100 shown) and 100 coins,
		// taking 3000 to 3100.
		Assert.Contains("earnCoinText: 100", s);
		Assert.Contains("earnExpText: <size=36>+</size>60", s);
		Assert.Contains("expText: 60/100", s);
		Assert.Contains("MenuStageResult/totalScoreText: 60", s);
		Assert.Equal(3100, User.Coin);
		for (int i = 0; i < 3; i++)
			Assert.True(Shown("MenuStageResult/newStar" + i));
		Assert.True(Shown("MenuStageResult/newTargetScore"));
		Assert.True(Menu<Button>("MenuStageResult/nextBtn").interactable);

		Do("press fsmStage SendEvent NEXT", "wait 1");
		// NEXT goes straight to the next stage's info screen, whose target is 22.
		Assert.Contains("MenuStageInfo/stageText: 2", Screen());
		Assert.Contains("MenuStageInfo/targetScoreText: 22", Screen());
		Assert.Contains("mission/missionText2: 3. Total score 32", Screen());
		Assert.False(Shown("MenuStageResult"));

		Start();
		StageData first = User.seasonList[0].stageList[0];
		// recentStageNum 1 is the zero-based index of the second stage.
		Assert.Equal(1, User.recentStageNum);
		Assert.Equal(3100, User.Coin);
		Assert.Equal(60, User.level.Exp);
		Assert.Equal(60f, first.maxScore);
		Assert.Equal(new[] { true, true, true }, first.missionClearFlag);
		Assert.True(User.seasonList[0].stageList[1].isPlayable);
	}

	[Fact]
	public void FailedStageKeepsOnlyTheBestScoreAndBackLeaves()
	{
		// A stored best of 4 lets this failed run of six outer-ring shots (1 each, 6 in all)
		// become the new best, although it misses the target of 20.
		User.seasonList[0].stageList[0].maxScore = 4f;
		StageTests.StartStage();
		StageTests.Shoot(6, 0.95f);
		// Forgive declines the retry offer and moves on to the result.
		Do("press MenuStageRetry ButtonAct_Forgive", "wait 1.5");
		string s = Screen();
		Assert.Contains("targetScoreText: <color=red>6</color>/20", s);
		Assert.Contains("earnCoinText: 0", s);
		Assert.Contains("earnExpText: 0", s);
		Assert.True(Shown("MenuStageResult/newTargetScore"));
		Assert.False(Shown("MenuStageResult/newStar0") || Shown("MenuStageResult/newStar1") || Shown("MenuStageResult/newStar2"));
		Assert.False(Menu<Button>("MenuStageResult/nextBtn").interactable);
		Assert.Equal(3000, User.Coin);
		Assert.Equal(0, User.level.Exp);

		Do("back", "wait 0.5");
		Assert.Equal("fsmMain", Top);
		Start();
		// The failed run's 6 beats the stored 4 and is saved, but the next stage stays locked.
		Assert.Equal(6f, User.seasonList[0].stageList[0].maxScore);
		Assert.False(User.seasonList[0].stageList[1].isPlayable);
	}

	[Fact]
	public void LevelUpQueuesTheLevelTimeAttackAndVersusPopupsInTurn()
	{
		PlayService.SignIn(ok => { });
		// 650 experience puts the level at 3 before the stage; the run raises it to 4.
		User.level.AddExp(650);
		Assert.Equal(3, User.level.Level);
		Play(4, 6);
		Assert.Equal(4, User.level.Level);
		Assert.Contains("MenuStageResult/levelText: 5", Screen());
		Assert.True(Shown("MenuStageResult/newLevel"));
		Assert.True(Shown("MenuStageResult/btnTab/tabs1"));

		// EventStart opens the level-up popup, which counts up from 4 to 5 in 0.5 s; each Close
		// then shows the next queued popup, time attack then versus, and finally the result screen
		// returns to its first tab.
		Do("press MenuStageResult ButtonAct_EventStart");
		Assert.Contains("MsgLevelUpEvent/levelText: 4", Screen());
		Do("wait 0.5");
		Assert.Contains("MsgLevelUpEvent/levelText: 5", Screen());
		Assert.True(PlayService.IsUnlocked("ACHIEVEMENT_ID_LEVEL_5"));
		Assert.False(PlayService.IsUnlocked("ACHIEVEMENT_ID_LEVEL_10"));
		Close("MsgLevelUpEvent");
		Assert.True(Shown("MsgUnlockTimeAttack"));
		Close("MsgUnlockTimeAttack");
		Assert.True(Shown("MsgUnlockVsGame"));
		Close("MsgUnlockVsGame");
		Assert.False(Shown("MsgUnlockVsGame"));
		Assert.True(Shown("MenuStageResult/btnTab/tabs0"));
		Do("back", "wait 0.5");
		Assert.Equal("fsmMain", Top);
	}

	[Fact]
	public void FinalStageRanksSixPlayersPaysTheFirstMedalAndUnlocksItsTimeAttack()
	{
		// Opening stage index 9 from the main screen shows the final's info, then its scoreboard
		// after another 1.5 s.
		User.recentStageNum = 9;
		User.seasonList[0].stageList[9].isPlayable = true;
		Do("press fsmMain SendEvent STAGE", "wait 1");
		Assert.Contains("MenuFinalInfo/stageNumText: 10", Screen());
		Assert.True(Shown("MenuFinalInfo/bucksRewardTab0/tabs0"));
		Do("wait 1.5");
		Assert.True(Shown("MenuScoreboardFinal"));
		Assert.False(Shown("MenuFinalInfo"));
		StageTests.Shoot(2);
		Do("wait 1.5");

		Assert.Equal("finalWin", State);
		string s = Screen();
		Assert.Contains("rankList/rankSlot0/nameText: PLAYER", s);
		Assert.False(Shown("MenuScoreboardFinal"));
		Assert.Contains("earnRewardText: 20", s);
		// Two centre shots rank first; the 20 bucks reward takes bucks from 100 to 120, finalRank
		// becomes 1 and stage index 10 opens.
		Assert.Equal(120, User.Bucks);
		Assert.Equal(1, User.seasonList[0].stageList[9].finalRank);
		Assert.True(User.seasonList[0].stageList[10].isPlayable);

		Do("press MenuStageFinalResult ButtonAct_EventStart", "wait 0.5");
		Assert.True(Shown("MsgGetMedal"));
		Close("MsgGetMedal");
		Assert.True(Shown("MsgUnlockTimeAttack"));
		Close("MsgUnlockTimeAttack");
		Do("press fsmStage SendEvent NEXT", "wait 1");
		Assert.Contains("MenuStageInfo/stageText: 11", Screen());
		// The stage after the final uses the second background, BG02, in place of BG01.
		Assert.True(Shown("fsmStage/BG02"));
		Assert.False(Shown("BG01"));
		Start();
		Assert.Equal(1, User.seasonList[0].stageList[9].finalRank);
		Assert.Equal(120, User.Bucks);
	}

	[Fact]
	public void FinalTiesGoToTheEarlierShotAndALaterMedalPaysTheRankReward()
	{
		// With rank 2 already stored, this third place pays 100 coins instead of bucks, keeps
		// finalRank at 2 and shows no time attack unlock.
		User.seasonList[0].stageList[9].finalRank = 2;
		StageTests.StartStage(9);
		// The rivals' shots land as arranged: Alex 25, Mina level with the player but earlier, the others 0.
		Game.OnScoreDataFinalChange.OnAction += i =>
		{
			// The loop body runs only when the handler gets i == 5; it then replaces rivals 1 to
			// 5, giving rival 1 25, rival 2 the player's total so far and the others 0.
			for (int r = 1; i == 5 && r <= 5; r++)
				Game.scoreboardList[r] = new ScoreboardData(Game.scoreboardList[r].playerName) { scoreList = { r == 1 ? 25f : r == 2 ? Game.GetTotalScore() : 0f } };
		};
		StageTests.Shoot(2);
		Do("wait 1.5");

		string s = Screen();
		Assert.Contains("rankList/rankSlot0/nameText: Alex", s);
		Assert.Contains("rankList/rankSlot1/nameText: Mina", s);
		Assert.Contains("rankList/rankSlot2/nameText: PLAYER", s);
		Assert.Contains("earnRewardText: 100", s);
		Assert.Equal(3100, User.Coin);
		Assert.Equal(100, User.Bucks);
		Assert.Equal(2, User.seasonList[0].stageList[9].finalRank);

		Do("press MenuStageFinalResult ButtonAct_EventStart", "wait 0.5");
		Close("MsgGetMedal");
		Assert.False(Shown("MsgUnlockTimeAttack"));
	}

	[Fact]
	public void AFinalTotalBelowThreeRivalsShowsTheFailedScreenAndPaysNothing()
	{
		StageTests.StartStage(9);
		// Two outer-ring shots total 2, below three rivals' scores, so the final ends in finalFail
		// with no rank, coins or bucks.
		StageTests.Shoot(2, 0.95f);
		Do("press MenuStageRetry ButtonAct_Forgive", "wait 1.5");
		Assert.Equal("finalFail", State);
		Assert.Equal(2f, Game.GetTotalScore());
		Assert.False(Shown("MenuScoreboardFinal"));
		Assert.False(Menu<Button>("MenuStageFinalFailed/nextBtn").interactable);
		Assert.Equal(0, User.seasonList[0].stageList[9].finalRank);
		Assert.Equal(3000, User.Coin);
		Assert.Equal(100, User.Bucks);
		Do("back", "wait 0.5");
		Assert.Equal("fsmMain", Top);
	}
}
