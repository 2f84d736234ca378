/*
 * Tests MenuProvider. OpenMenu loads a named menu once and returns the same transform after that.
 * CloseMenu hides a menu and drops it from menuActiveList, while GetMenu still finds it.
 * InstanceMenu makes separate copies that GetMenu can't find. Opening over a menu hides the ones
 * below, and back shows them again. PreloadMenu loads menus hidden and calls back once when every
 * load has ended, failures included.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	static MenuProvider Provider => MenuProvider.Instance;

	[Fact]
	public void OpenLoadsAMenuOnceAndCloseHidesIt()
	{
		Transform help = Provider.OpenMenu("MenuHelp");
		Assert.True(Shown("MenuHelp"));
		Provider.OpenMenu("MenuOption");
		// Opening a menu that is already loaded returns the same transform instead of a new copy.
		Assert.Same(help, Provider.OpenMenu("MenuHelp"));
		Assert.Equal("MenuOption", MenuProvider.GetTopMenu().name);
		Provider.CloseMenu("MenuHelp");
		Assert.False(Shown("MenuHelp"));
		Assert.DoesNotContain(MenuProvider.menuActiveList, t => t == help);
		// A closed menu leaves the active list but stays loaded, so GetMenu still returns it.
		Assert.Same(help, Provider.GetMenu("MenuHelp"));
		// A name with no menu resource returns null and logs the failed path.
		Assert.Null(Provider.OpenMenu("MenuNone"));
		Assert.Contains("menu recourceLoad failed : menu/MenuNone", Log.ToString());
	}

	[Fact]
	public void InstancesAreCopiesReachedOnlyByTheirTransform()
	{
		Transform first = Provider.InstanceMenu("MenuDialogueNoPause");
		Transform second = Provider.InstanceMenu("MenuDialogueNoPause");
		Assert.NotSame(first, second);
		// Copies are not kept by name, so only their returned transforms reach them.
		Assert.Null(Provider.GetMenu("MenuDialogueNoPause"));
		Assert.Same(second.gameObject, MenuProvider.GetTopMenu());
		Do("press MenuDialogueNoPause ButtonActSelect 0");
		// The dialog's button destroys the newest copy, and the top menu falls back to the first
		// copy.
		Assert.True(second == null);
		Assert.Same(first.gameObject, MenuProvider.GetTopMenu());
		Transform toast = Provider.InstanceAndDontAssignMenu("MsgSimpleText", "UIAnchor");
		// This toast is not added to the active list, so back and top-menu lookups skip it.
		Assert.DoesNotContain(MenuProvider.menuActiveList, t => t == toast);
		Assert.Null(Provider.InstanceMenu("MenuNone"));
	}

	[Fact]
	public void OverlapHidesOtherMenusAndBackPeelsThemOpenAgain()
	{
		Do("press fsmMain SendEvent OPTION", "press fsmOption SendEvent HELP");
		Assert.True(Shown("MenuHelpPages"));
		Assert.False(Shown("MenuOption"));
		// The options menu is hidden while help overlaps it, but it stays in the active list so
		// back can show it again.
		Assert.Contains(MenuProvider.menuActiveList, t => t == Provider.GetMenu("MenuOption"));
		Do("back");
		Assert.False(Shown("MenuHelpPages"));
		Assert.True(Shown("MenuOption"));
		Assert.True(Shown("MenuTopBar"));
		Assert.Equal("fsmOption", Top);
		Do("back");
		Assert.Equal("main", State);
	}

	[Fact]
	public void PreloadStoresHiddenMenusAndCallsBackOnceAllLoadsEnd()
	{
		int calls = 0;
		// The missing MenuNone doesn't stop the callback; it is only logged.
		Provider.PreloadMenu(() => calls++, "MenuHelp", "MenuOption", "MenuNone");
		// The callback doesn't run during the call itself; it runs after a frame.
		Assert.Equal(0, calls);
		Do("wait 0.1");
		Assert.Equal(1, calls);
		Assert.Contains("menu preload failed : menu/MenuNone", Log.ToString());
		Transform help = Provider.GetMenu("MenuHelp");
		Assert.False(help.gameObject.activeSelf);
		Assert.Contains(help, MenuProvider.menuActiveList);
		// Preloaded menus are hidden, so the top tagged menu is still MenuMain.
		Assert.Equal("MenuMain", MenuProvider.GetTopMenuHasTag().name);
		Provider.PreloadMenu(() => calls++, "MenuHelp");
		// Preloading a menu that is already loaded calls back at once.
		Assert.Equal(2, calls);
		Assert.Same(help, Provider.OpenMenu("MenuHelp"));
		Assert.True(Shown("MenuHelp"));
	}
}
