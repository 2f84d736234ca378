/*
 * Drives the sign-in screen against PlayService and RestServer. A signed-in player can open the
 * achievements and leaderboard screens and save to or load from the cloud slot. A signed-out
 * player is only asked to sign in, and nothing is changed. Signing in restores a server backup
 * only while the account is still a guest, and a refused or banned sign-in goes nowhere. Global
 * ranks are read after sign-in and read again only when GLOBAL_INIT runs.
 */
using GameServer;
using GameService;
using Xunit;

public class GameServiceTests : GameTest
{
	/// <summary>
	/// Tab 1 of the login selector is the one shown once the player is signed in.
	/// </summary>
	static bool SignedInTab => Menu<UIGPG>("MenuGPG").loginSelector.tabs[1].activeSelf;

	[Fact]
	public void SignedInPlayersSaveAndLoadTheCloudAndOpenTheServiceScreens()
	{
		Do("press fsmMain SendEvent GPG");
		Assert.False(SignedInTab);
		Do("press MenuGPG ButtonAct_login");
		// A successful login leaves the GPG screen and returns control to the main FSM.
		Assert.Equal("fsmMain", Top);
		Do("press fsmMain SendEvent GPG");
		Assert.True(SignedInTab);
		Do("press MenuGPG ButtonAct_achievementsUI", "press MenuGPG ButtonAct_leaderboardUI", "press MenuGPG ButtonAct_cloudSave");
		Assert.Contains("Game service: achievements UI", Log.ToString());
		Assert.Contains("Game service: leaderboard UI (all)", Log.ToString());
		Assert.Contains("msgText: Saved.", Screen());
		// The save above was taken at 3000 coins, so loading it must replace this 10.
		User.Coin = 10;
		Do("press MenuGPG ButtonAct_cloudLoad");
		Assert.Equal("fsmMain", Top);
		Assert.Equal(3000, User.Coin);
		// An isGuest of 2 marks a signed-in account; a new guest has 1.
		Assert.Equal(2, User.isGuest);
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_logOut");
		Assert.False(PlayService.IsSignedIn);
		Do("press fsmMain SendEvent GPG");
		Assert.False(SignedInTab);
	}

	[Theory]
	[InlineData("ButtonAct_cloudSave")]
	[InlineData("ButtonAct_cloudLoad")]
	[InlineData("ButtonAct_achievementsUI")]
	[InlineData("ButtonAct_leaderboardUI")]
	public void SignedOutPlayersAreAskedToSignIn(string button)
	{
		// The slot is preset so the asserts at the end can show the press neither read nor wrote
		// it.
		PlayService.CloudSlot = "{\"coin\": 1}";
		Do("press fsmMain SendEvent GPG", "press MenuGPG " + button);
		Assert.Contains("msgText: Please sign in.", Screen());
		Assert.DoesNotContain("Game service: ", Log.ToString());
		Assert.Equal(3000, User.Coin);
		Assert.Equal("{\"coin\": 1}", PlayService.CloudSlot);
	}

	[Fact]
	public void SignInRestoresAGuestsServerBackupOnlyAndARefusedOrBannedSignInGoesNowhere()
	{
		PlayService.RefuseSignIn = true;
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_login");
		// A refused sign-in stays on the GPG FSM and opens no dialog.
		Assert.Equal("fsmGPG", Top);
		Assert.False(Shown("MenuDialogueSimple"));
		PlayService.RefuseSignIn = false;
		// The first sign-in of this guest takes the server backup, so the coins become 777.
		RestServer.Backup(User.GetUID(), "{\"coin\": 777, \"bucks\": 5}");
		Do("press MenuGPG ButtonAct_login");
		Assert.Equal(777, User.Coin);
		Assert.Equal(2, User.isGuest);
		// This later backup is ignored at the next sign-in, because the account is no longer a
		// guest, so the coins stay at 777.
		RestServer.Backup(User.GetUID(), "{\"coin\": 1}");
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_logOut", "press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_login");
		Assert.Equal(777, User.Coin);
		Assert.True(PlayService.IsSignedIn);
		// Once the player id is banned, the sign-in fails and a "Banned" dialog opens.
		RestServer.Ban("local-player");
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_logOut", "press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_login");
		Assert.False(PlayService.IsSignedIn);
		Assert.Contains("MenuDialogueSimple(Clone)/titleText: Banned", Screen());
		Do("press MenuDialogueSimple ButtonActSelect 0");
		// Exec returning false after the dialog is confirmed means the host has stopped, so the
		// game has quit.
		Assert.False(HostInput.Exec("wait 0.1"));
	}

	[Fact]
	public void GlobalRanksLoadAfterSignInAndReloadOnlyAtTheNextInit()
	{
		Assert.Contains("Live-ops notice: notice", Log.ToString());
		Assert.Contains("MenuMain/rank/rankText1: Rank ?", Screen());
		// On board 1 the rival's 900 beats the player's 500, which makes the player 2nd; board 2
		// holds only the player's score, so they are 1st; board 3 has no score, so it shows "?".
		PlayService.ReportScore("LEADERBOARD_ID_1", 900, "rival");
		PlayService.ReportScore("LEADERBOARD_ID_1", 500);
		PlayService.ReportScore("LEADERBOARD_ID_2", 100);
		Do("press fsmMain SendEvent GPG", "press MenuGPG ButtonAct_login", "wait 0.5");
		Assert.Contains("MenuMain/rank/rankText1: Rank 2nd", Screen());
		Assert.Contains("MenuMain/rank/rankText2: Rank 1st", Screen());
		Assert.Contains("MenuMain/rank/rankText3: Rank ?", Screen());
		// 1000 would top board 1, but going to the shop and back keeps the old rank; only
		// GLOBAL_INIT reads the ranks again.
		PlayService.ReportScore("LEADERBOARD_ID_1", 1000);
		Do("press fsmMain SendEvent SHOP", "back", "wait 0.5");
		Assert.Contains("MenuMain/rank/rankText1: Rank 2nd", Screen());
		Do("press fsmMain SendEvent GLOBAL_INIT", "wait 0.5");
		Assert.Contains("MenuMain/rank/rankText1: Rank 1st", Screen());
	}
}
