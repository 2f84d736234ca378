/*
 * Covers pop-ups and toasts. Pop opens a pop-up the way its callers do, calls its Init with a
 * counting callback and runs one frame. The tests check the pop sound, when the callback runs and
 * that the close animation destroys the pop-up. They also check how the back key treats pop-ups
 * during a stage. Toasts show one at a time; a delayed toast on game time waits out a pause, while
 * one on real time doesn't.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	/// <summary>
	/// Counts callback calls; xUnit builds a new instance for each test, so it starts at 0.
	/// </summary>
	int called;

	int Sounds(string name)
	{
		// The trailing space keeps a name from matching a longer sound name that starts with it.
		return Regex.Matches(Log.ToString(), "sound " + name + " ").Count;
	}

	// Opens a pop-up as its callers do (the medal and unlock ones with a button group).
	Transform Pop(string name, int btnType = 0)
	{
		MenuProvider mp = MenuProvider.Instance;
		Action cb = () => called++;
		// The buy and hot-time pop-ups are made as copies under UIAnchor; the others are opened as
		// named menus.
		Transform t = name == "MsgBuyItem" || name == "MsgGetHotTimeBucks" ? mp.InstanceMenu(name, "UIAnchor") : mp.OpenMenu(name);
		switch (name)
		{
		case "MsgBuyItem": t.GetComponent<MsgBuyItem>().Init(ItemStatic.list.Find(i => i.itemName == "rifle01"), cb); break;
		case "MsgGetRewardBucks": t.GetComponent<MsgGetRewardBucks>().Init(100, cb); break;
		case "MsgGetHotTimeBucks": t.GetComponent<MsgGetHotTimeBucks>().Init(50, cb); break;
		case "MsgGetMedal": t.GetComponent<MsgGetMedal>().Init(0, cb, btnType); break;
		case "MsgLevelUpEvent": t.GetComponent<MsgLevelUpEvent>().Init(cb, btnType); break;
		case "MsgUnlockTimeAttack": t.GetComponent<MsgUnlockTimeAttack>().Init(0, cb, btnType); break;
		case "MsgUnlockVsGame": t.GetComponent<MsgUnlockVsGame>().Init(1, cb, btnType); break;
		}
		// One frame lets Init's effects reach the screen before the test reads it.
		Host.Frame(HostInput.FrameTime);
		return t;
	}

	[Fact]
	public void ARewardPopUpShowsClosesByItsAnimationAndLeaves()
	{
		// Sharing from the main screen pays 100 bucks after its cover and shows the reward pop-up.
		Do("press share ButtonAct_visit", "press MenuDialogueNoPause ButtonActSelect 0", "wait 3.1");
		Assert.Contains("MsgGetRewardBucks/bucksText: +100", Screen());
		Assert.Equal(200, User.Bucks);
		Assert.Equal(1, Sounds("uiPop"));
		Do("back");
		Assert.Equal("close", Menu<Animator>("MsgGetRewardBucks").currentState);
		// Back starts the close animation, and the top tagged menu is already MenuMain.
		Assert.Equal("MenuMain", MenuProvider.GetTopMenuHasTag().name);
		Do("wait 0.4");
		Assert.False(Shown("MsgGetRewardBucks"));
		Assert.Equal(1, Sounds("uiPop"));
		Do("back");
		// With the pop-up gone, the next back asks about leaving the game.
		Assert.Contains("Do you want to exit the game?", Screen());
	}

	[Theory]
	[InlineData("MsgBuyItem", false)]
	[InlineData("MsgGetRewardBucks", false)]
	[InlineData("MsgGetHotTimeBucks", false)]
	[InlineData("MsgUnlockTimeAttack", false)]
	[InlineData("MsgUnlockVsGame", false)]
	[InlineData("MsgGetMedal", true)]
	[InlineData("MsgLevelUpEvent", true)]
	[InlineData("MenuLevelUpEvent", false)]
	public void APopUpCallsBackOnceAtItsMomentAndIsDestroyedAfterTheClose(string name, bool atCloseStart)
	{
		Transform pop = Pop(name);
		pop.SendMessage("SoundPop", "clip");
		Assert.Equal(1, Sounds("clip"));
		// Pressing close twice must still call back only once.
		Do("press " + name + " ButtonAct_Close", "press " + name + " ButtonAct_Close");
		// The medal and level-up pop-ups call back as the close starts; the others call back only
		// once the animation ends.
		Assert.Equal(atCloseStart ? 1 : 0, called);
		Assert.Equal("close", pop.GetComponent<Animator>().currentState);
		Do("wait 0.4");
		Assert.Equal(name == "MenuLevelUpEvent" ? 0 : 1, called);
		// After the close animation the pop-up is destroyed and GetMenu no longer finds it.
		Assert.True(pop == null && MenuProvider.Instance.GetMenu(name) == null);
	}

	[Fact]
	public void TheBoughtItemPopUpShowsTheItemAndItsModel()
	{
		Transform pop = Pop("MsgBuyItem");
		Assert.Contains("MsgBuyItem(Clone)/msgText: " + string.Format(Localization.Get("itemBuy"), Localization.Get("rifle01")), Screen());
		// The item's model is made as the first child of the model anchor.
		Assert.Equal("rifle01Model(Clone)", pop.GetComponent<MsgBuyItem>().modelAnchor.GetChild(0).name);
	}

	[Theory]
	[InlineData("MsgGetMedal")]
	[InlineData("MsgLevelUpEvent")]
	[InlineData("MsgUnlockTimeAttack")]
	[InlineData("MsgUnlockVsGame")]
	public void InAGameTheBackKeyClosesTheLeaveGroupAndLeavesWithTheOthers(string name)
	{
		StageTests.StartStage();
		Assert.Equal("waitForTouch", State);
		Pop(name, 0);
		// With button group 0, back closes the pop-up and the stage goes on.
		Do("back", "wait 0.4");
		Assert.False(Shown(name));
		Assert.Equal("fsmStage", Top);
		Transform pop = Pop(name, 2);
		// With group 2, the button is not interactable, and back leaves the stage for the main
		// menu.
		Assert.False(pop.GetComponentInChildren<UnityEngine.UI.Button>(true).interactable);
		Do("back", "wait 0.4");
		Assert.Equal("fsmMain", Top);
		Assert.False(Shown(name));
	}

	[Fact]
	public void OneToastAtATimeLeavesAfterTwoRealSecondsAndNeverTakesTheBackKey()
	{
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_leaderboardUI", "press MenuGPG ButtonAct_achievementsUI");
		// Two sign-in warnings in a row still leave one toast.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MsgSimpleText>());
		Assert.Contains("MsgSimpleText(Clone)/msgText: " + Localization.Get("pleaseLogin"), Screen());
		Do("back");
		Assert.Equal("main", State);
		// Back is handled by the menu under the toast, and the toast stays.
		Assert.True(Shown("MsgSimpleText"));
		GameControl.PauseGame();
		Do("wait 2");
		// The toast leaves after two seconds even though the game is paused, so it runs on real
		// time.
		Assert.False(Shown("MsgSimpleText"));
		// A delayed image toast on game time waits out the pause; one on real time does not.
		ImgMsgTextDelayed game = new GameObject("delayedGame").AddComponent<ImgMsgTextDelayed>();
		game.Init(1f, null, "game", "");
		ImgMsgTextDelayed real = new GameObject("delayedReal").AddComponent<ImgMsgTextDelayed>();
		real.Init(1f, null, "real", "coin", true);
		Do("wait 0.5");
		Assert.True(real != null);
		Do("wait 0.6");
		Assert.True(game != null);
		Assert.True(real == null);
		// After 1.1 seconds only the real-time toast has fired; the game-time one waits while the
		// pause lasts.
		Assert.Contains("ImgMsgText(Clone)/msgText: real", Screen());
		ImgMsgText img = UnityEngine.Object.FindObjectOfType<ImgMsgText>();
		img.SendMessage("PopSound");
		Assert.Equal(1, Sounds("coin"));
		GameControl.ResumeGame();
		Do("wait 1.1");
		Assert.True(game == null);
		// After the resume, the game-time toast fires once its second has passed.
		Assert.Contains("ImgMsgText(Clone)/msgText: game", Screen());
		UnityEngine.Object.FindObjectOfType<ImgMsgText>().SendMessage("PopSound");
		ToasterMessage.Instance.SetSimpleMessage("simple", "");
		Host.Frame(HostInput.FrameTime);
		UnityEngine.Object.FindObjectOfType<MsgSimpleText>().SendMessage("PopSound");
		Assert.Equal(1, Sounds("uiPop"));
		// The new simple message replaces the image toast, leaving one toast of either kind.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MsgSimpleText>().Cast<Component>().Concat(UnityEngine.Object.FindObjectsOfType<ImgMsgText>()));
	}
}
