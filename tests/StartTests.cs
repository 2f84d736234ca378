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
}
