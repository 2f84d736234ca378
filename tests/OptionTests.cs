/*
 * Covers the options screen. Setting toggles are saved when the screen closes and survive a
 * restart. Server save signs the player in, and sign-in restores the server backup; signing out
 * keeps the local data. A banned player is signed out and the game quits. Coupons pay once and say
 * why they don't. Sharing pays once after its cover animation, and init data starts a new guest.
 * Coupon enters a code into the coupon dialog and confirms it.
 */
using GameServer;
using GameService;
using UnityEngine;
using Xunit;

public class OptionTests : GameTest
{
	static UIOption Option => Menu<UIOption>("MenuOption");

	static void Coupon(string code)
	{
		Do("press MenuOption ButtonAct_coupon", "press MenuDialogueEnterCoupon InputText " + code, "press MenuDialogueEnterCoupon ButtonActSelect 0");
	}

	[Fact]
	public void SettingsAreToggledAndKeptWhenTheScreenCloses()
	{
		Do("press fsmMain SendEvent OPTION");
		// A new guest sees "Guest" as the name, English as the language and no sign-out button.
		Assert.Contains("MenuOption/playerName: Guest", Screen());
		Assert.Contains("MenuOption/langaugeText: English", Screen());
		Assert.False(Option.signoutButton.activeSelf);
		// Effect is pressed twice so it ends up on again, while one language press moves English
		// on to Korean.
		Do("press MenuOption ButtonAct_BGM", "press MenuOption ButtonAct_Effect", "press MenuOption ButtonAct_Effect", "press MenuOption ButtonAct_Language");
		Assert.True(Option.bgmSlot.xMarkObj.activeSelf);
		Assert.False(Option.effectSlot.xMarkObj.activeSelf);
		Assert.Contains("MenuOption/langaugeText: 한국어", Screen());
		Do("slide sensitiveSlider 0.8", "back");
		Start();
		// The BGM toggle turned music off, so its volume is 0; effects stay at 1, and the slider
		// value 0.8 is kept as the sensitivity.
		Assert.Equal(0f, SettingData.Instance.musicVolume);
		Assert.Equal(1f, SettingData.Instance.effectVolume);
		Assert.Equal(0.8f, SettingData.Instance.sensitive);
		Assert.Equal("korean", Localization.language);
		// From Korean, the language button goes back to English.
		Do("press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_Language");
		Assert.Contains("MenuOption/langaugeText: English", Screen());
	}

	[Fact]
	public void SignInRestoresTheServerBackupAndSignOutEndsIt()
	{
		// An empty backup restores nothing, and a backup the server doesn't take says nothing.
		RestServer.Backup(User.GetUID(), "");
		// Pressing server save while signed out signs the player in first, and the screen stays on
		// the options FSM.
		Do("press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_serverSave");
		Assert.True(PlayService.IsSignedIn);
		Assert.Equal("fsmOption", Top);
		// The backup is empty, so the coins keep their boot value of 3000.
		Assert.Equal(3000, User.Coin);
		RestServer.Offline = true;
		Do("press MenuOption ButtonAct_serverSave");
		// With the server offline, the save shows no "Saved." message.
		Assert.DoesNotContain("msgText: Saved.", Screen());
		RestServer.Offline = false;
		Do("press MenuOption ButtonAct_serverSave");
		Assert.Contains("msgText: Saved.", Screen());
		// The save above held 3000 coins, so signing in restores it over this 10.
		User.Coin = 10;
		Do("press MenuOption ButtonAct_login");
		Assert.Equal(3000, User.Coin);
		Assert.Equal(2, User.isGuest);
		// After sign-in, the user id takes the play service's player id.
		Assert.Equal("local-player", User.igaworksUserId);
		Assert.Equal("fsmMain", Top);
		// Signing in logs that the banner ad was hidden.
		Assert.Contains("AdMob: banner hidden", Log.ToString());
		Do("press fsmMain SendEvent OPTION");
		Assert.Contains("MenuOption/playerName: local-player", Screen());
		Assert.True(Option.signoutButton.activeSelf);
		Do("press MenuOption ButtonAct_logOut");
		Assert.False(PlayService.IsSignedIn);
		Assert.Equal("fsmMain", Top);
		// After sign-out and a restart, the restored coins and the signed-in guest state are still
		// saved.
		Start();
		Assert.Equal(3000, User.Coin);
		Assert.Equal(2, User.isGuest);
	}

	[Fact]
	public void ABannedPlayerIsSignedOutAndTheGameQuits()
	{
		RestServer.Ban("local-player");
		Do("press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_login");
		Assert.False(PlayService.IsSignedIn);
		Assert.Contains("MenuDialogueSimple(Clone)/contentsText: This account has been banned.", Screen());
		Do("press MenuDialogueSimple ButtonActSelect 0");
		// Exec returning false after the dialog is confirmed shows that the host has stopped.
		Assert.False(HostInput.Exec("wait 0.1"));
	}

	[Fact]
	public void CouponsPayOnceAndSayWhyNot()
	{
		// Another player uses TAKEN first, so this player gets the "already been used" message for
		// it.
		RestServer.AddCoupon("TAKEN", 100, 0);
		RestServer.UseCoupon("someone-else", "TAKEN", out int b, out int c);
		Do("press fsmMain SendEvent OPTION");
		Coupon("WELCOME");
		// WELCOME pays 100 bucks and 500 coins: 100 becomes 200 and 3000 becomes 3500.
		Assert.Contains("msgText:  Bucks : 100 Coin : 500", Screen());
		Assert.Equal(200, User.Bucks);
		Assert.Equal(3500, User.Coin);
		Coupon("WELCOME");
		Assert.Contains("msgText: You have already used this coupon.", Screen());
		Coupon("TAKEN");
		Assert.Contains("msgText: This coupon has already been used.", Screen());
		Coupon("NOSUCH");
		Assert.Contains("msgText: This coupon is not registered.", Screen());
		// None of the failed coupons paid anything, and the restart below shows the coins were
		// saved.
		Assert.Equal(200, User.Bucks);
		Start();
		Assert.Equal(3500, User.Coin);
	}

	[Fact]
	public void SharingPaysOnceAfterTheCover()
	{
		Do("press fsmMain SendEvent OPTION");
		Assert.True(Option.freeBucksObj.activeSelf);
		// Sharing first asks for confirmation, then opens the share link.
		Do("press MenuOption ButtonAct_visit", "press MenuDialogueNoPause ButtonActSelect 0", "wait 1");
		Assert.Contains("OpenURL: https://www.facebook.com/sharer/sharer.php?u=https://video.example/videos/2", Log.ToString());
		// The cover shows while the reward is pending; no bucks are paid yet.
		Assert.True(Shown("coverAnim"));
		Assert.Equal(100, User.Bucks);
		Do("wait 2.5");
		Assert.False(Shown("coverAnim"));
		// When the cover ends, 100 bucks are paid, the "Visit" flag is set and the free-bucks mark
		// is hidden.
		Assert.Equal(200, User.Bucks);
		Assert.Equal(1, User.GetFlag("Visit"));
		Assert.False(Option.freeBucksObj.activeSelf);
		Assert.Contains("MsgGetRewardBucks/bucksText: +100", Screen());
		Do("press MenuOption ButtonAct_visit", "press MenuDialogueNoPause ButtonActSelect 0", "wait 4");
		// A second share pays nothing, even after waiting longer.
		Assert.Equal(200, User.Bucks);
		Start();
		Assert.Equal(200, User.Bucks);
		Do("press fsmMain SendEvent OPTION");
		Assert.False(Option.freeBucksObj.activeSelf);
	}

	[Fact]
	public void InitDataStartsOverAsANewGuest()
	{
		string uid = User.GetUID();
		User.Coin = 7;
		User.purchasedItemList.Add("rifle01");
		// Init data resets the coins, clears the purchases, gives a new uid and makes the player a
		// new guest (isGuest 1).
		Do("press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_InitData", "wait 1");
		Assert.Equal("fsmMain", Top);
		Assert.Contains("coinText/text: 3000", Screen());
		// After the reset, the top anchor sits below zero.
		Assert.True(UIAnchor.anchor.topAnchor.localPosition.y < 0f);
		Assert.Equal(3000, User.Coin);
		Assert.Empty(User.purchasedItemList);
		Assert.Equal(1, User.isGuest);
		Assert.NotEqual(uid, User.GetUID());
		Start();
		Assert.Equal(3000, User.Coin);
	}
}
