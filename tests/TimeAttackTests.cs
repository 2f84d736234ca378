/*
 * Runs time attacks from their select screen. OpenSelect makes the stages up to lastStage playable
 * and opens the select, Fire shoots without dragging, and Left converts the timer's fill into
 * seconds left. The tests cover a whole run with its reward and best score, slots unlocking by
 * stage, switching to pistol, a shot fired as the time runs out, and a best score kept unless
 * beaten.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TimeAttackTests : GameTest
{
	// Opens the time attack screen with stage lastStage (zero-based) playable.
	static void OpenSelect(int lastStage = 4)
	{
		for (int i = 0; i <= lastStage; i++)
			User.seasonList[0].stageList[i].isPlayable = true;
		Do("press fsmMain SendEvent TIME_ATTACK");
	}

	static BonusTimeUI Timer => Menu<BonusTimeUI>("MenuScoreboard-TimeAttack");

	/// <summary>
	/// The fill times the full duration, e.g. 0.5 of 30 s is 15 s left.
	/// </summary>
	static float Left => Timer.bgImage.fillAmount * Game.currentTimeAttackConst.fullTime;

	static void Fire()
	{
		Do("touch 384 680", "touch", "wait 0.5");
	}

	[Fact]
	public void ATimeAttackRunsFromTheSlotToTheResultAndKeepsTheBest()
	{
		OpenSelect();
		Assert.Contains("timeAttackSlot0/nameText: Bonus Rush", Screen());
		Assert.Contains("timeAttackSlot0/bestScoreText: Best:0", Screen());
		Do("press timeAttackSlot0 ButtonAct_Select");
		Assert.Equal("fsmTimeAttack", Top);
		Assert.Contains("MenuTimeAttackInfo/stageText: 1", Screen());
		Assert.Contains("render setting : bg01", Log.ToString());
		Do("wait 2");
		Assert.Equal("bonusAim", State);
		Assert.Contains("MenuScoreboard-TimeAttack/timeText: 30", Screen());
		for (int i = 0; i < 4; i++)
			Fire();
		int score = (int)Game.GetTotalScore();
		Assert.True(score > 0);
		Assert.Contains("totalScoreText: " + score, Screen());
		int coin = User.Coin;
		// The 30 s timer runs out and the run ends.
		Do("wait 30");
		Assert.Equal("end", State);
		Assert.Contains("MenuTimeAttackResult/scoreText: " + score, Screen());
		// The reward is half the score by integer division, e.g. 37 gives 18.
		Assert.Contains("MenuTimeAttackResult/rewardText: " + score / 2, Screen());
		Assert.True(Menu<UITimeAttackResult>("MenuTimeAttackResult").newMark.activeSelf);
		Assert.Equal(coin + score / 2, User.Coin);
		Do("back");
		Assert.Equal("fsmTimeAttackSelect", Top);
		Assert.Contains("timeAttackSlot0/bestScoreText: Best:" + score, Screen());
		Start();
		Assert.Equal(score, User.timeAttackData.GetBestScore(DCGameMode.Rifle, "ta01"));
	}

	[Fact]
	public void ASlotUnlocksAtItsStageAndALockedOneOnlyExplains()
	{
		// With stage 9 as the last playable, slot 1 needs stage 10 and pressing it only shows a
		// dialogue; OpenSelect(9) then unlocks it, and it runs for 45 s.
		OpenSelect(8);
		Assert.Contains("timeAttackSlot1/lockInfoText: Stage:10", Screen());
		Do("press timeAttackSlot1 ButtonAct_Select");
		Assert.Equal("fsmTimeAttackSelect", Top);
		Assert.Contains("MenuDialogueSimple(Clone)/contentsText: " + Localization.Get("unlockTimeAttackCond"), Screen());
		Do("press MenuDialogueSimple ButtonActSelect 0", "back", "wait 0.5");
		OpenSelect(9);
		Assert.Contains("timeAttackSlot1/nameText: Target Storm", Screen());
		Assert.Contains("timeAttackSlot2/lockInfoText: Stage:15", Screen());
		Do("press timeAttackSlot1 ButtonAct_Select");
		Assert.Equal("fsmTimeAttack", Top);
		Assert.Contains("MenuTimeAttackInfo/stageText: 2", Screen());
		Assert.Contains("render setting : bg02", Log.ToString());
		Do("wait 2");
		Assert.Contains("timeText: 45", Screen());
	}

	[Fact]
	public void SwitchingModeFlipsThePanelAndPlaysThatModesTimeAttack()
	{
		User.timeAttackData.SetBestScore(DCGameMode.Pistol, "ta01", 77);
		OpenSelect();
		UITimeAttackSelect select = Menu<UITimeAttackSelect>("MenuTimeAttackSelect");
		// After 0.1 s the mode is pistol but the old best still shows; after 0.5 s more the pistol
		// best of 77 shows and the panel has turned 180 degrees.
		Do("press MenuTimeAttackSelect ButtonAct_SwitchMode", "wait 0.1");
		Assert.Equal(DCGameMode.Pistol, User.recentGameMode);
		Assert.Contains("bestScoreText: Best:0", Screen());
		Do("wait 0.5");
		Assert.Contains("bestScoreText: Best:77", Screen());
		Assert.Equal(180f, select.anchor.localEulerAngles.y, 1);
		Assert.Equal(180f, select.spinAnchor.localEulerAngles.y, 1);
		Assert.True(select.modeTab.tabs[1].activeSelf);
		Do("press timeAttackSlot0 ButtonAct_Select");
		Assert.Equal(DCGameMode.Pistol, Game.selectedGameMode);
		Assert.Equal(DCGameStyle.Bonus, GunControl.Instance.gameStyle);
		Assert.Contains("MenuTimeAttackInfo/bestScoreText: 77", Screen());
		Do("wait 2.5", "press fsmTimeAttack SendEvent EXIT_GAME", "wait 0.5");
		Assert.Equal("fsmTimeAttackSelect", Top);
		// Leaving the game returns to the select with the panel turned back to 0 degrees.
		Assert.Equal(0f, select.anchor.localEulerAngles.y, 1);
	}

	[Fact]
	public void TimeOverDuringAShotWaitsForTheAimAndTheShotCounts()
	{
		OpenSelect();
		Do("press timeAttackSlot0 ButtonAct_Select", "wait 2");
		// Frames are stepped until 0.15 s remain, a shot is fired, and stepping goes on past zero:
		// the state is still fire, so the end waits for the shot, which then counts.
		while (Left > 0.15f)
			Host.Frame(HostInput.FrameTime);
		Do("touch 384 680", "touch");
		while (Left > 0f)
			Host.Frame(HostInput.FrameTime);
		Host.Frame(HostInput.FrameTime);
		Assert.Equal("fire", State);
		Assert.Contains("timeText: 0", Screen());
		Do("wait 0.5");
		Assert.Equal("end", State);
		Assert.Equal(1, Game.scoreboardList[0].shotCount);
		Assert.Contains("MenuTimeAttackResult/scoreText: " + (int)Game.GetTotalScore(), Screen());
	}

	[Fact]
	public void OnlyABetterScoreIsANewBest()
	{
		User.timeAttackData.SetBestScore(DCGameMode.Rifle, "ta01", 1000);
		OpenSelect();
		Do("press timeAttackSlot0 ButtonAct_Select", "wait 2");
		Fire();
		Do("wait 30");
		Assert.Equal("end", State);
		Assert.False(Menu<UITimeAttackResult>("MenuTimeAttackResult").newMark.activeSelf);
		Assert.Equal(1000, User.timeAttackData.GetBestScore(DCGameMode.Rifle, "ta01"));
		// A run with no shots that lasts 32 s ends with score 0 and reward 0, and the best of 1000
		// is unchanged.
		Do("back", "press timeAttackSlot0 ButtonAct_Select", "wait 32");
		Assert.Contains("MenuTimeAttackResult/scoreText: 0", Screen());
		Assert.Contains("MenuTimeAttackResult/rewardText: 0", Screen());
		Assert.Equal(1000, User.timeAttackData.GetBestScore(DCGameMode.Rifle, "ta01"));
	}
}
