/*
 * Checks booting: a fresh start shows the main screen with 3000 coins, a cold start applies the
 * saved language and sets a Review flag of 2 back to 0 while keeping 4, and user data is saved on
 * a 60 second timer, so a restart after 58 s loses the added 500 coins and one after 60.1 s keeps
 * them.
 */
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void BootLoadsTheMainSceneAndShowsTheMainScreen()
	{
		Assert.True(StartFlag.isStart);
		Assert.False(StartFlag._isSceneLoad);
		Assert.Equal("fsmMain", Top);
		Assert.Equal("main", State);
		Assert.Contains("coinText/text: 3000", Screen());
		Assert.Equal(0, User.GetFlag("Review"));
	}

	[Fact]
	public void ColdStartAppliesTheSavedLanguageAndResetsOnlyDeclinedReviews()
	{
		SettingData.Instance.language = "korean";
		SettingData.Instance.SaveSetting();
		User.SetFlag("Review", 2);
		DataClass.Instance.SaveUserData();
		Start();
		Assert.Equal("korean", Localization.language);
		Assert.NotEqual("Yes", Localization.Get("yes"));
		Assert.Equal(0, User.GetFlag("Review"));
		User.SetFlag("Review", 4);
		DataClass.Instance.SaveUserData();
		Start();
		Assert.Equal(4, User.GetFlag("Review"));
	}

	[Fact]
	public void UserDataIsSavedEverySixtySecondsAndSurvivesARestart()
	{
		User.AddCost(DCCostType.Coin, 500);
		Do("wait 58");
		Start();
		Assert.Equal(3000, User.Coin);
		User.AddCost(DCCostType.Coin, 500);
		Do("wait 60.1");
		Start();
		Assert.Equal(3500, User.Coin);
		Assert.Contains("coinText/text: 3500", Screen());
	}
}
