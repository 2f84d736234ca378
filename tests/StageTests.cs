/*
 * Plays stages by simulated touches. StartStage makes a stage playable and enters it past its info
 * screen; Shoot, for each shot, presses, drags to AimX(off), releases and waits a second for the
 * bullet. The tests cover the info screen, scoring by ring, the aim drag with its sensitivity and
 * bounds, wind drift and what reduces it, pistol mode, the review prompt, and the paid retry with
 * its detour through the credit shop. StageResultTests reuses both helpers.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Stage play and the retry offer.</summary>
public class StageTests : GameTest
{
	/// <summary>Starts stage stageNum (made playable) from the main screen and waits past its info screen.</summary>
	internal static void StartStage(int stageNum = 0)
	{
		// The STAGE event opens the stage at recentStageNum; 2.5 s covers the info screen, which
		// the first test below sees gone after 1 s plus 1.5 s.
		User.recentStageNum = stageNum;
		User.seasonList[0].stageList[stageNum].isPlayable = true;
		Do("press fsmMain SendEvent STAGE", "wait 2.5");
	}

	/// <summary>Shots by touch, landing off metres from the centre: 0 hits the centre (10), 0.95 the outer ring (1), 1.2 misses.</summary>
	internal static void Shoot(int shots, float off = 0f)
	{
		for (int i = 0; i < shots; i++)
			Do("touch 384 680", "touch " + AimX(off) + " 680", "touch", "wait 1");
	}

	[Fact]
	public void StageShowsItsInfoThenScoresEachShotUpToTheWin()
	{
		Do("press fsmMain SendEvent STAGE", "wait 1");
		string info = Screen();
		Assert.Contains("MenuStageInfo/stageText: 1", info);
		Assert.Contains("MenuStageInfo/targetScoreText: 20", info);
		Assert.Contains("mission/missionText2: 3. Total score 30", info);
		Assert.Equal("target01(Clone)", Game.currentTargetObj[0].name);
		Do("wait 1.5");
		Assert.Equal("waitForTouch", State);
		Assert.False(Shown("MenuStageInfo"));
		Assert.True(Game.current1stCharObj.activeSelf);
		Assert.False(Game.currentCharObj.activeSelf);
		Assert.Contains("MenuShotPhase/shotCountText: 1", Screen());

		// The first touch enters aim1 and switches the game to play.
		Do("touch 384 680");
		Assert.Equal("aim1", State);
		Assert.Equal(GameData.GameState.Play, Game.gameState);
		Assert.Equal("aim", Game.currentChat1stOutfit.anim.currentState);
		GameObject target = Game.currentTargetObj[0];
		Do("touch " + AimX(0f) + " 680", "touch", "wait 1");
		Assert.Equal("waitForTouch", State);
		Assert.Contains("MenuScoreboard/scoreText0: 10", Screen());
		Assert.Contains("<size=32>10</size></color>/20", Screen());
		Assert.Contains("MenuShotPhase/shotCountText: 2", Screen());
		// A hit leaves the same target object in place.
		Assert.Same(target, Game.currentTargetObj[0]);

		// Five more centre shots make six, 60 in all over the target of 20, which wins.
		Shoot(5);
		Do("wait 1.5");
		Assert.Equal("stageResult", State);
		Assert.True(Game.currentCharObj.activeSelf);
		Assert.Equal("win", Game.currentCharOutfit.anim.currentState);
		Assert.False(Shown("MenuScoreboard"));
		Assert.DoesNotContain("Exception", Log.ToString());
	}

	[Fact]
	public void ShotsScoreByTheRingTheyLandInAndPerfectShotsShowYellow()
	{
		StartStage();
		Shoot(1, 0f);
		// Offsets 0, 0.55 and 1.2 land in the centre, the 5 ring and nowhere: 10 + 5 + 0 = 15, and
		// only the centre shot is yellow.
		Shoot(1, 0.55f);
		Shoot(1, 1.2f);
		string s = Screen();
		Assert.Contains("scoreText0: 10", s);
		Assert.Contains("scoreText1: 5", s);
		Assert.Contains("scoreText2: 0", s);
		Assert.Equal(Color.yellow, Menu<TextMesh>("MenuScoreboard/scoreText0").color);
		Assert.Equal(Color.white, Menu<TextMesh>("MenuScoreboard/scoreText1").color);
		Assert.Equal(15f, Game.GetTotalScore());
	}

	[Fact]
	public void TheDragMovesTheAimByTheSensitivityWithinItsAreaAndTheShotFollows()
	{
		StartStage();
		Transform anchor = Menu<TrackingAimPoint>("MenuAim/tracking").anchor;
		Do("touch 384 680", "touch 484 680");
		float moved = anchor.position.x;
		Assert.True(moved > 0f);
		SettingData.Instance.sensitive = 0.25f;
		// At a sensitivity of 0.25, the same 100 pixel drag moves the anchor half as far as the
		// first one did.
		Do("touch 584 680");
		Assert.Equal(moved / 2f, anchor.position.x - moved, 1);
		// A far drag is held at the edge of the aim area, screen point (684, 80); the shot from
		// there scores 0 and lands right of x = 1.
		Do("touch 5000 -5000");
		Vector3 edge = Menu<TrackingAimPoint>("MenuAim/tracking").cam.WorldToScreenPoint(anchor.position);
		Assert.Equal(684f, edge.x, 0);
		Assert.Equal(80f, edge.y, 0);
		Do("touch", "wait 1");
		Assert.Equal(0f, Game.GetTotalScore());
		Assert.True(BulletMove.CurrentBullet.transform.position.x > 1f);
	}

	[Fact]
	public void TheWindDriftsEachShotLessABulletsWindPierceAndCutByTheSlowBoost()
	{
		// One round of bullet01 is held. Its pierce cuts the drift toward zero by 0.5 m, e.g. a
		// wind of 1.2 drifts 0.7 and a wind of 0.3 drifts 0; the round is then used up and the
		// wind changes for the next shot.
		User.bulletPurchaseCount[(int)DCBulletType.bullet01] = 1;
		StartStage(19);
		float wind = Game.Wind;
		Assert.Contains("MenuAim/optionDisplay/WindPierce/effectText: -0.5m", Screen());
		Do("touch 384 680", "touch", "wait 1");
		Assert.Equal(Mathf.Sign(wind) * Mathf.Max(0f, Mathf.Abs(wind) - 0.5f), BulletMove.CurrentBullet.transform.position.x, 3);
		Assert.NotEqual(wind, Game.Wind);
		Assert.Equal(0, User.bulletPurchaseCount[(int)DCBulletType.bullet01]);

		// The last round is used: the displays drop the pierce and the full wind drifts the shot.
		wind = Game.Wind;
		Assert.False(Shown("MenuAim/optionDisplay/WindPierce"));
		Assert.Contains(string.Format("MenuAim/wind/windText: {0:0.#}<size=18>m", Mathf.Abs(wind)), Screen());
		// Slow boost level 3 leaves 70% of the drift, e.g. a wind of 1.0 drifts 0.7.
		Game.SetBoostLevel("slow", 3);
		Do("touch 384 680", "touch", "wait 1");
		Assert.Equal(wind * 0.7f, BulletMove.CurrentBullet.transform.position.x, 3);
	}

	[Fact]
	public void PistolAfterARifleGameShootsThroughItsCrosshairWithTheAimGauge()
	{
		StartStage();
		Assert.True(Shown("MenuAim/tracking/aimImg0") && !Shown("MenuAim/tracking/gaugeObj1"));
		// EXIT_GAME leaves the rifle game; with recentGameMode set to Pistol the next stage shows
		// the pistol icon, the pistol crosshair aimImg1 and a gauge that is not yet full, and the
		// pistol anchor is tilted.
		Do("press fsmStage SendEvent EXIT_GAME", "wait 0.5");
		User.recentGameMode = DCGameMode.Pistol;
		Do("press fsmMain SendEvent STAGE", "wait 1");
		Assert.Equal("sprite/iconPistol-big", Menu<SpriteRenderer>("MenuStageInfo/typeSprite").sprite.name);
		Do("wait 1.5", "touch 384 680", "wait 1");
		Assert.Equal(DCGameStyle.Pistol, GunControl.Instance.gameStyle);
		Assert.True(Shown("MenuAim/tracking/aimImg1") && !Shown("MenuAim/tracking/aimImg0"));
		Assert.True(Menu<ScopeAimTime>("MenuAim/tracking/gaugeObj1").gauge.fillAmount < 1f);
		Assert.NotEqual(0f, Game.current1stCharObj.transform.Find("anchor").eulerAngles.x);
		Do("touch " + AimX(0f) + " 680", "touch", "wait 1");
		Assert.Equal(10f, Game.GetTotalScore());
	}

	[Theory]
	[InlineData(0, 0, 4)]
	[InlineData(2, 1, 3)]
	[InlineData(3, -1, 3)]
	public void WinAfterFiveGamesAsksForAReviewUntilThreeDeclines(int declines, int answer, int after)
	{
		User.SetFlag("Review", declines);
		ADSController.gameCount = 5;
		StartStage();
		Shoot(6);
		Do("wait 1.5");
		Assert.Equal(answer >= 0, Shown("MenuDialogueNoPause"));
		if (answer >= 0)
		{
			Assert.Equal(0, ADSController.gameCount);
			Do("press MenuDialogueNoPause ButtonActSelect " + answer);
		}
		Assert.Equal(after, User.GetFlag("Review"));
		Assert.Equal(answer == 0, Log.ToString().Contains("market://"));
	}

	[Theory]
	[InlineData(0f, "10", "<color=yellow>62</color>/20")]
	[InlineData(2f, "0", "<color=red>2</color>/20")]
	public void RetryForHundredBucksKeepsTheFirstPlaysTwoBestAndIsOfferedOnce(float secondOff, string shot, string result)
	{
		StartStage();
		Shoot(6, 0.95f);
		Assert.Equal("continue", State);
		Assert.True(Shown("MenuStageRetry"));
		Do("press MenuStageRetry ButtonAct_Retry", "wait 0.5");
		Assert.Equal(0, User.Bucks);
		Assert.False(Shown("MenuStageRetry"));
		Assert.Equal("waitForTouch", State);
		Assert.True(Game.secondPlay);

		Shoot(6, secondOff);
		Do("wait 1.5");
		Assert.False(Shown("MenuStageRetry"));
		Assert.Equal("stageResult", State);
		Assert.Contains("targetScoreText: " + result, Screen());
		TextMesh[] texts = MenuProvider.Instance.GetMenu("MenuScoreboard").GetComponent<UIScoreboard>().scoreText;
		Assert.Equal(new[] { shot, shot }, new[] { texts[0].text, texts[5].text });
		Start();
		Assert.Equal(0, User.Bucks);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RetryWithoutBucksOffersTheCreditShopWhoseBackReturnsToTheGameToRetryOrGiveUp(bool buy)
	{
		// 50 bucks is below the 100 price, so the retry opens a dialogue, the state stays continue
		// and no second play starts.
		User.Bucks = 50;
		StartStage();
		Shoot(6, 1.2f);
		Do("press MenuStageRetry ButtonAct_Retry");
		Assert.True(Shown("MenuDialogue"));
		Assert.Contains("Not enough bucks", Screen());
		Assert.Equal(50, User.Bucks);
		Assert.Equal("continue", State);
		Assert.False(Game.secondPlay);

		Do("press MenuDialogue ButtonActSelect 0", "wait 0.5");
		Assert.Equal("fsmCreditShop", Top);
		// On top of the credit shop the shortcut pushes nothing more, and fsmStage is still lower
		// in the stack.
		Do("press creditShortcut ButtonAct_Shop");
		Assert.Equal("fsmCreditShop", Top);
		Assert.Contains(GameControl.Instance.fsmStack, e => e.name == "fsmStage");
		UnityPurchasing.ApprovePurchases = buy;
		// In the buy case the bucks go 50 + bought - 100 = 200 after the retry, so the purchase
		// adds 250.
		Do("press MenuCreditShop ButtonAct_GetBucks 0", "wait 1", "back", "wait 0.5");
		Assert.Equal("continue", State);
		Assert.True(Shown("MenuStageRetry") && Shown("MenuScoreboard") && Shown("MenuAim"));
		if (buy)
		{
			Do("press MenuStageRetry ButtonAct_Retry", "wait 0.5");
			Shoot(1);
			Assert.Equal(200, User.Bucks);
			Assert.Contains("MenuScoreboard/scoreText0: 10", Screen());
			return;
		}
		Do("press MenuStageRetry ButtonAct_Forgive", "wait 1.5");
		Assert.False(Shown("MenuStageRetry"));
		Assert.Equal("stageResult", State);
		Assert.Equal("lose", Game.currentCharOutfit.anim.currentState);
		Assert.Contains("earnCoinText: 0", Screen());
	}
}
