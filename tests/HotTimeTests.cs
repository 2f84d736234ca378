/*
 * Covers the hot-time reward windows. CheckAt shifts the server's clock to a chosen US Pacific
 * time, sets the device clock relative to it and runs GLOBAL_INIT again. Inside a window, that
 * check opens a dialog. Claiming sets the window's flag and pays 50 bucks, and both survive a
 * restart. A day change clears the flag.
 */
using System;
using GameServer;
using Xunit;

public class HotTimeTests : GameTest
{
	const string Dialog = "MenuDialogueGetHotTimeReward";

	/// <summary>
	/// Sets the server to US Pacific hh:mm on today + days, the device clock that far off it, and
	/// runs the root FSM's init again (as after a sign-in or data reset).
	/// </summary>
	void CheckAt(int hour, int minute, int deviceAheadMinutes = 0, int days = 0)
	{
		// Taking away the current offset gives the unshifted server time, so offsets from earlier
		// calls don't pile up.
		DateTime now = RestServer.PacificNow() - RestServer.ClockOffset;
		DateTime server = now.Date.AddDays(days).AddHours(hour).AddMinutes(minute);
		// For example, with an unshifted time of 15:20 and CheckAt(7, 30), the offset is -7h50m
		// and PacificNow reads 7:30.
		RestServer.ClockOffset = server - now;
		// A positive deviceAheadMinutes puts the device clock that many minutes ahead of the
		// server; a negative one puts it behind.
		DataClass.Instance.timeDiffToPDT = DateTime.Now - server.AddMinutes(deviceAheadMinutes);
		Do("press fsmMain SendEvent GLOBAL_INIT");
	}

	[Fact]
	public void AHotTimeWindowPaysOnceThroughItsDialog()
	{
		CheckAt(7, 30);
		Assert.Contains(Dialog + "(Clone)/contentsText: Hot time! Take your free bucks.", Screen());
		Do("press " + Dialog + " ButtonActSelect 0");
		// 100 bucks plus the 50 hot-time reward gives 150.
		Assert.Equal(150, User.Bucks);
		Assert.True(User.isHotTime1);
		Assert.Contains("MsgGetHotTimeBucks(Clone)/bucksText: +50", Screen());
		// A later check inside the same, already claimed window opens no dialog.
		CheckAt(7, 45);
		Assert.False(Shown(Dialog));
		Start();
		Assert.True(User.isHotTime1);
		Assert.Equal(150, User.Bucks);
	}

	[Theory]
	[InlineData(13, 10, 0, 2)]
	[InlineData(19, 59, 0, 3)]
	[InlineData(12, 0, 0, 0)]
	[InlineData(8, 30, 0, 0)]
	[InlineData(21, 10, -20, 3)]
	public void WindowsFollowTheServerClockOnceTheDeviceClockSaysSo(int hour, int minute, int deviceAhead, int window)
	{
		CheckAt(hour, minute, deviceAhead);
		// At server 21:10 with the device 20 minutes behind, the test still expects window 3's
		// dialog.
		Assert.Equal(window > 0, Shown(Dialog));
		if (window > 0)
			Do("press " + Dialog + " ButtonActSelect 0");
		// Exactly the expected window's flag is set, or none when the time falls outside every
		// window.
		Assert.Equal(new[] { window == 1, window == 2, window == 3 }, new[] { User.isHotTime1, User.isHotTime2, User.isHotTime3 });
	}

	[Fact]
	public void PuttingOffOrAnUnreachableServerLeavesTheWindowOpenUntilItIsClaimedThatDay()
	{
		CheckAt(6, 5);
		// Backing out of the dialog pays nothing and leaves the flag clear.
		Do("back");
		Assert.Equal(100, User.Bucks);
		Assert.False(User.isHotTime1);
		// With the server unreachable, the check opens no dialog at all.
		RestServer.Offline = true;
		CheckAt(6, 10);
		Assert.False(Shown(Dialog));
		RestServer.Offline = false;
		CheckAt(6, 15);
		Do("press " + Dialog + " ButtonActSelect 0");
		Assert.True(User.isHotTime1);
		// The same time on the next day clears the flag, and the dialog opens again.
		CheckAt(6, 20, 0, 1);
		Assert.False(User.isHotTime1);
		Assert.True(Shown(Dialog));
	}
}
