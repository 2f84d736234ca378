/*
 * Checks what the top bar, help pages and screen-fitting code show. Balances count up over time
 * while credit units fly, and level and experience text follow added experience up to the cap. The
 * versus fee is shown as taken while its start info is open, help pages wrap, and the UI camera
 * and background board follow the screen height.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DisplayTests : GameTest
{
	/// <summary>
	/// Counts every live transform named creditUnit, which exist only while a balance is still
	/// counting up.
	/// </summary>
	static int CreditUnits => Object.FindObjectsOfType<Transform>().Count(t => t.name == "creditUnit");

	[Fact]
	public void TopBarShowsLevelAndBalancesAndCountsToNewValues()
	{
		string bar = Screen();
		Assert.Contains("coinText/text: 3000", bar);
		Assert.Contains("buckText/text: 100", bar);
		Assert.Contains("playerLevel/levelText: <size=18>LEVEL</size> 1", bar);
		Assert.Contains("playerLevel/expText: 0/100", bar);
		Do("press fsmMain SendEvent CREDIT_SHOP", "press MenuCreditShop ButtonAct_GetCoins 1");
		Assert.DoesNotContain("coinText/text: 4000", Screen());
		Assert.True(CreditUnits > 0);
		Do("wait 2");
		Assert.Contains("coinText/text: 4000", Screen());
		Assert.Contains("buckText/text: 90", Screen());
		Assert.Equal(0, CreditUnits);
		// 130 exp at level 1, which needs 100, gives level 2 with 30 of 150; a huge amount stops
		// at level 50.
		User.level.AddExp(130);
		Assert.Contains("levelText: <size=18>LEVEL</size> 2", Screen());
		Assert.Contains("expText: 30/150", Screen());
		User.level.AddExp(100000);
		Assert.Contains("levelText: <size=18>LEVEL</size> 50", Screen());
		Assert.Contains("expText: MAX LEVEL", Screen());
	}

	[Fact]
	public void BalancesShowTheVersusFeeTakenWhileTheStartInfoIsOpen()
	{
		User.level.AddExp(2700);
		Do("press fsmMain SendEvent VS", "press selectSlot0 ButtonAct_Select", "wait 1");
		// Slot 0 shows 100 coins taken (3000 to 2900) and slot 2 shows 50 bucks taken; going back
		// restores both, and the coin balance itself never changes.
		Assert.Contains("coinText/text: 2900", Screen());
		Assert.Contains("buckText/text: 100", Screen());
		Do("press MenuVsStartInfo ButtonAct_Back", "press selectSlot2 ButtonAct_Select", "wait 1");
		Assert.Contains("coinText/text: 3000", Screen());
		Assert.Contains("buckText/text: 50", Screen());
		Do("press MenuVsStartInfo ButtonAct_Back", "wait 1");
		Assert.Contains("buckText/text: 100", Screen());
		Assert.Equal(3000, User.Coin);
	}

	[Fact]
	public void HelpPagesWrapAtBothEndsAndStartAtTheFirst()
	{
		Do("press fsmMain SendEvent HELP");
		UIHelp help = Menu<UIHelp>("MenuHelp");
		Assert.Contains("pageText: <color=yellow>1</color><size=32> / 4</size>", Screen());
		Assert.NotEqual("pop", help.pageAnim.currentState);
		// Prev on page 1 wraps to page 4 and plays the pop animation; two presses of Next from
		// page 4 reach page 2.
		Do("press MenuHelp ButtonAct_Prev");
		Assert.Contains("pageText: <color=yellow>4</color>", Screen());
		Assert.Equal("pop", help.pageAnim.currentState);
		Assert.True(help.pageTab.tabs[3].activeSelf);
		Do("press MenuHelp ButtonAct_Next", "press MenuHelp ButtonAct_Next");
		Assert.Contains("pageText: <color=yellow>2</color>", Screen());
		Assert.True(help.pageTab.tabs[1].activeSelf);
		Assert.False(help.pageTab.tabs[0].activeSelf);
		Do("back", "press fsmMain SendEvent HELP");
		Assert.Contains("pageText: <color=yellow>1</color>", Screen());
	}

	[Fact]
	public void CamerasBoardsAndBannersFitTheScreen()
	{
		Transform uiCam = GameObject.FindWithTag("UICamera").transform;
		float tan60 = Mathf.Tan(60f * Mathf.Deg2Rad);
		// The UI camera starts at -680 × tan 60°, about -1177.8, and moves to -800 × tan 60° once
		// the height is 1600 and the camera is re-enabled.
		Assert.Equal(-680f * tan60, uiCam.localPosition.z, 2);
		Assert.Equal(0.98f, HostInput.Find("MenuMain/banner").transform.localScale.x, 3);
		UnityEngine.Screen.height = 1600;
		uiCam.gameObject.SetActive(false);
		uiCam.gameObject.SetActive(true);
		Do("wait 0.1");
		Assert.Equal(-800f * tan60, uiCam.localPosition.z, 2);
		Do("press fsmMain SendEvent STAGE", "wait 0.1");
		Transform board = HostInput.Find("BG01/board").transform;
		// With 800 × tan 60° ≈ 1385.6, the expected board scale is 1405.6 / 1385.6 ≈ 1.0144.
		Assert.Equal((20f + 800f * tan60) / (800f * tan60), board.localScale.x, 3);
	}
}
