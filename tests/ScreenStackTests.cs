/*
 * Checks the screen stack that GameControl keeps: an event sent to the top FSM pushes a screen,
 * "back" pops one, and each step is verified by the stack depth, the top FSM's name, its state and
 * which menus are shown. The cases are pushing over the root, a push that replaces screens already
 * stacked, a pop to a screen that has no back transition, returning to the root in one call, and
 * pushing an FSM name that does not exist.
 */
using Xunit;

public class ScreenStackTests : GameTest
{
	/// <summary>
	/// The count of fsmStack, so 1 means only the root fsmMain is left, as the end of the first
	/// test shows.
	/// </summary>
	static int Depth => GameControl.Instance.fsmStack.Count;

	[Fact]
	public void ScreensPushOverTheRootAndBackPopsThemKeepingTheTopBar()
	{
		Do("press fsmMain SendEvent SHOP");
		Assert.Equal("fsmShop", Top);
		Assert.True(Shown("MenuShop"));
		Assert.False(Shown("MenuMain"));
		Assert.True(Shown("MenuTopBar"));
		Do("press fsmShop SendEvent CREDIT_SHOP");
		Assert.Equal(3, Depth);
		Assert.True(Shown("MenuCreditShop"));
		Assert.False(Shown("MenuShop"));
		Do("back");
		Assert.Equal("fsmShop", Top);
		Assert.Equal("open", State);
		Assert.True(Shown("MenuShop"));
		Do("back");
		Assert.Equal("fsmMain", Top);
		Assert.Equal("main", State);
		Assert.Equal(1, Depth);
		Assert.True(Shown("MenuMain"));
		Assert.False(Shown("MenuShop"));
		// Assert.Single fails on zero matches and on more than one, so this catches a top bar that
		// the pushes and pops lost or loaded a second time; null entries are skipped by the
		// filter.
		Assert.Single(MenuProvider.menuList.FindAll(t => t != null && t.name == "MenuTopBar"));
	}

	[Fact]
	public void APushReplacesEntitiesOnTheSameOrAHigherLayer()
	{
		// The depth ends at 2, not 3: the shop takes the option screen's place instead of stacking
		// above it, and the same happens below for the clay screen.
		Do("press fsmMain SendEvent OPTION", "press fsmOption SendEvent SHOP");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(2, Depth);
		Assert.False(Shown("fsmOption"));
		Assert.False(Shown("MenuOption"));
		Do("back", "press fsmMain SendEvent CLAY", "press fsmClay SendEvent SHOP");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(2, Depth);
		Assert.False(Shown("fsmClay"));
		Do("back");
		Assert.Equal("main", State);
		Assert.Equal(1, Depth);
	}

	[Fact]
	public void PopWithoutBackTransitionReturnsToThePreviousState()
	{
		Do("press fsmMain SendEvent STAGE", "wait 3");
		Assert.Equal("waitForTouch", State);
		Do("press fsmStage SendEvent CREDIT_SHOP");
		Assert.Equal("fsmCreditShop", Top);
		Do("back");
		Assert.Equal("fsmStage", Top);
		Assert.Equal("waitForTouch", State);
	}

	[Fact]
	public void ReturnToTopPopsEveryScreenThenSendsTheEventToTheRoot()
	{
		Do("press fsmMain SendEvent SHOP", "press fsmShop SendEvent CREDIT_SHOP");
		GameControl.Instance.ReturnToTopFsmAndEvent("GLOBAL_INIT");
		Do("wait 0.1");
		Assert.Equal(1, Depth);
		Assert.Equal("fsmMain", Top);
		Assert.Equal("main", State);
		Assert.False(Shown("MenuShop"));
		Assert.True(Shown("MenuMain"));
		// Split gives one more piece than there are matches, so subtracting 1 counts the notice
		// lines in the log; two are expected here.
		Assert.Equal(2, Log.ToString().Split("Live-ops notice").Length - 1);
	}

	[Fact]
	public void UnknownFsmLeavesTheStackAsItWas()
	{
		GameControl.Instance.PushFsmEntity("fsmNone");
		Assert.Equal(1, Depth);
		Assert.Equal("fsmMain", Top);
		Assert.True(Shown("MenuMain"));
		Assert.Contains("no fsm in resource : fsmNone", Log.ToString());
	}
}
