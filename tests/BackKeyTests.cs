/*
 * Checks the back key, which acts on the topmost menu and opens or closes the exit dialog on the
 * main menu. It is ignored while a full-screen ad shows or a scene loads. The exit dialog's first
 * button quits after the loading cover, and its second closes the dialog so it can open again.
 */
using UnityEngine;
using Xunit;

public class BackKeyTests : GameTest
{
	/// <summary>
	/// Counts open exit dialogs by name prefix among active menus, skipping null entries, so a
	/// second dialog opened on top would make the count 2.
	/// </summary>
	static int ExitDialogs => MenuProvider.menuActiveList.FindAll(t => t != null && t.name.StartsWith("MenuDialogueExit")).Count;

	[Fact]
	public void BackFollowsTheTopTaggedMenu()
	{
		Do("press fsmMain SendEvent OPTION", "back");
		Assert.Equal("main", State);
		Do("back");
		Assert.Equal(1, ExitDialogs);
		Do("back");
		Assert.Equal(0, ExitDialogs);
		Assert.False(GameControl.Instance.exitMenuIsPop);
		MenuProvider.Instance.OpenMenu("loadingCover");
		Do("back");
		Assert.False(Shown("loadingCover"));
		Assert.Equal(0, ExitDialogs);
		Do("press fsmMain SendEvent STAGE", "back");
		Assert.Equal("fsmStage", Top);
		Assert.True(Shown("MenuStageInfo"));
		Do("wait 3", "back");
		Assert.Equal("fsmStage", Top);
		Assert.Equal("waitForTouch", State);
	}

	[Fact]
	public void BackIsIgnoredWhileAFullScreenAdShowsOrASceneLoads()
	{
		Game.isFullScreenAdsDisplayed = true;
		Do("back");
		Assert.Equal(0, ExitDialogs);
		Game.isFullScreenAdsDisplayed = false;
		StartFlag._isSceneLoad = true;
		Do("back");
		Assert.Equal(0, ExitDialogs);
		StartFlag._isSceneLoad = false;
		Do("back");
		Assert.Equal(1, ExitDialogs);
	}

	[Fact]
	public void ExitDialogYesQuitsAfterTheLoadingCover()
	{
		Do("back", "press MenuDialogueExit ButtonActSelect 0");
		Assert.Equal(0, ExitDialogs);
		Assert.True(Shown("loadingCover"));
		// A first frame of 0.05 s still reports true and the next frame of 0.06 s reports false,
		// which the test reads as the quit coming after the loading cover.
		Assert.True(Host.Frame(0.05f));
		Assert.False(Host.Frame(0.06f));
	}

	[Fact]
	public void ExitDialogNoClosesItAndAllowsItAgain()
	{
		Do("back");
		GameControl.Instance.PopAppExitDialogue();
		Assert.Equal(1, ExitDialogs);
		Do("press MenuDialogueExit ButtonActSelect 1");
		Assert.Equal(0, ExitDialogs);
		Assert.False(Shown("loadingCover"));
		Assert.True(Host.Frame(1f));
		Do("back");
		Assert.Equal(1, ExitDialogs);
	}
}
