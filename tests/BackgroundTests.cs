/*
 * Checks which background scene each mode loads and that leaving the mode removes it. The first
 * stage shows BG01 and stage 12 shows BG02. Time attack and versus load their own backgrounds, and
 * the clay range loads BGClay01.
 */
using Xunit;

public class BackgroundTests : GameTest
{
	/// <summary>
	/// Leaves a running game through the pause menu and the first button of its dialog, then waits
	/// 0.1 s.
	/// </summary>
	static void Exit()
	{
		Do("press pauseBtn ButtonAct_Pause", "press MenuDialogue ButtonActSelect 0", "wait 0.1");
	}

	[Fact]
	public void EachTenStagesShareABackgroundThatLeavesWithTheGame()
	{
		Do("press fsmMain SendEvent STAGE", "wait 3");
		Assert.True(Shown("fsmStage/BG01"));
		Assert.Contains("render setting : bg01", Log.ToString());
		Exit();
		Assert.Equal("main", State);
		Assert.False(Shown("BG01"));
		// Unlocks stage 12 and saves it, then restarts so that STAGE opens stage 12, from the
		// second group of ten.
		User.recentStageNum = 12;
		User.seasonList[0].stageList[12].isPlayable = true;
		DataClass.Instance.SaveUserData();
		Start();
		Do("press fsmMain SendEvent STAGE", "wait 3");
		Assert.True(Shown("fsmStage/BG02"));
		Assert.False(Shown("BG01"));
	}

	[Fact]
	public void TimeAttackVersusAndClayLoadTheirOwnBackgrounds()
	{
		User.seasonList[0].stageList[14].isPlayable = true;
		Do("press fsmMain SendEvent TIME_ATTACK", "press timeAttackSlot2 ButtonAct_Select", "wait 3");
		Assert.True(Shown("fsmTimeAttack/BG03"));
		Exit();
		Assert.False(Shown("BG03"));
		Do("back");
		User.level.AddExp(700);
		Do("press fsmMain SendEvent VS", "press selectSlot1 ButtonAct_Select", "press MenuVsStartInfo ButtonAct_Start", "wait 7");
		Assert.True(Shown("fsmVs/BG02"));
		Do("pause", "resume", "back");
		Do("back", "back");
		Assert.Equal("main", State);
		Do("press fsmMain SendEvent CLAY");
		Assert.True(Shown("fsmClay/BGClay01/autoFire"));
		Do("back", "press fsmMain SendEvent CLAY");
		Assert.True(Shown("fsmClay/BGClay01"));
		Assert.Equal(0, LoadClayBGSceneAdd.num);
	}
}
