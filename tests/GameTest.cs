using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does: a fresh host, its own save folder, the boot
/// object and a second of frames. The log (standard output) is kept for the test to read.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut(Log);
		HostInput.Out = Log;
		Start();
	}

	/// <summary>A cold start on the same save folder; game statics left by an earlier run are cleared as a new process would have them.</summary>
	protected void Start()
	{
		Host.Reset();
		StartFlag.isStart = false;
		GameControl.pauseDepth = 0;
		UIInGamePause.isPause = false;
		ADSController.gameCount = 0;
		MenuVsStartInfo._hasVsStartUIPop = false;
		MenuVsStartInfo.OnVsStartUIPop = new DCAction<bool>();
		ItemStatic.dict = null;
		BoostStatic.dict = null;
		ItemOptionStatic.dict = null;
		UIShop._currentPageNum = null;
		UICreditShop._currentTab = 0;
		SettingData.Instance = null;
		foreach (string store in new[] { "m_StoreController", "m_StoreExtensionProvider" })
			typeof(PurchaseHandler).GetField(store, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// The server's clock at 10:00 US Pacific, outside the hot-time windows, so no reward dialog opens at boot.
		DateTime pacific = RestServer.PacificNow();
		RestServer.ClockOffset = pacific.Date.AddHours(10) - pacific;
		Scene.Start(SaveFolder);
	}

	protected static UserData User => DataClass.Instance.userData;

	protected static GameData Game => DataClass.Instance.gameData;

	protected static string State => GameControl.Instance.currentFsm.ActiveStateName;

	protected static string Top => GameControl.Instance.currentFsm.name;

	/// <summary>Host input lines, as the example reads them.</summary>
	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			HostInput.Exec(line);
	}

	/// <summary>
	/// The finger's x that lands a shot off metres right of the target's centre, allowing for the
	/// wind's drift as a player reading the meter would.
	/// </summary>
	protected internal static string AimX(float off)
	{
		float distance = Game.currentTargetObj[1].transform.position.z;
		float metresPerPixel = SettingData.Instance.sensitive * 2f * distance * Mathf.Tan(30f * Mathf.Deg2Rad) / UnityEngine.Screen.height;
		return (UnityEngine.Screen.width / 2 + (off - Game.GetWindDrift(User)) / metresPerPixel).ToString(CultureInfo.InvariantCulture);
	}

	protected static string Screen()
	{
		return string.Join("\n", HostInput.ScreenTexts());
	}

	protected static bool Shown(string name)
	{
		return HostInput.Find(name) != null;
	}

	protected static T Menu<T>(string name) where T : Component
	{
		GameObject go = HostInput.Find(name);
		return go == null ? null : go.GetComponent<T>();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		HostInput.Out = console;
		Host.Reset();
		try
		{
			Directory.Delete(SaveFolder, true);
		}
		catch (IOException)
		{
		}
	}
}
