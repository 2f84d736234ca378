using System;
using UnityEngine;

/// <summary>
/// Holds the settings, the player's data, the const tables and the current game, and saves the
/// player's data.
/// </summary>
public class DataClass : MonoBehaviour
{
	public static DataClass Instance;

	[NonSerialized]
	public GameData gameData;
	[NonSerialized]
	public UserData userData;
	// Local time minus US Pacific time; server time replaces it.
	[NonSerialized]
	public TimeSpan timeDiffToPDT;

	[NonSerialized]
	public DCAction OnShotgunChange;
	[NonSerialized]
	public DCAction OnMissionDataChange;
	[NonSerialized]
	public DCAction OnPlayerStateChangeInGame;

	/// <summary>
	/// Keeps one live instance; a duplicate, or one created before StartFlag.isStart, destroys
	/// itself. A new live instance reads the saved user data at once (the store may restore a
	/// purchase before DataInit) and the settings again at DataInit.
	/// </summary>
	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		SettingData.Instance = null;
		gameData = new GameData();
		userData = DCFileManager.getFileData("userData").FileBody as UserData;
		OnShotgunChange = new DCAction();
		OnMissionDataChange = new DCAction();
		OnPlayerStateChangeInGame = new DCAction();
	}

	/// <summary>
	/// Loads the settings and applies their language, the const tables and the item lists, then
	/// the user data (kept when already loaded or replaced by a restore), starts the day and
	/// sets up a new game.
	/// </summary>
	public void DataInit()
	{
		if (SettingData.Instance == null)
			SettingData.Instance = DCFileManager.getFileData("settingData").FileBody as SettingData;
		Localization.language = SettingData.Instance.language;

		ConstData<BGEnvConst>.Load("BGEnvConst", c => c.id);
		ConstData<TargetConst>.Load("TargetConst", c => c.id);
		ConstData<TimeAttackConst>.Load("TimeAttackConst", c => c.id);
		ConstData<VsGameConst>.Load("VsGameConst", c => c.id);
		ConstData<SeasonStatic>.Load("SeasonStatic", c => c.id);
		ItemStatic.MakeList();
		BoostStatic.MakeList();

		if (userData == null)
			userData = DCFileManager.getFileData("userData").FileBody as UserData;
		userData.DataInit();

		if (timeDiffToPDT == TimeSpan.Zero)
			timeDiffToPDT = DateTime.Now - PacificNow();
		CheckPDTDayPass();
		gameData.ResetGame(userData);
	}

	static DateTime PacificNow()
	{
		try
		{
			return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Los_Angeles");
		}
		catch (Exception)
		{
			// Without time zone data, daylight time is assumed.
			return DateTime.UtcNow.AddHours(-7);
		}
	}

	public void SaveUserData()
	{
		if (userData != null)
			DCFileManager.SaveFile("userData", userData);
	}

	/// <summary>
	/// On a new US Pacific day the hot-time windows and the free-bucks rewards start over.
	/// </summary>
	public void CheckPDTDayPass()
	{
		DateTime today = (DateTime.Now - timeDiffToPDT).Date;
		if (userData.pdtDay == today)
			return;
		userData.pdtDay = today;
		userData.isHotTime1 = false;
		userData.isHotTime2 = false;
		userData.isHotTime3 = false;
		userData.bucksRewardPage = 0;
		userData.BucksRewardCount = 0;
	}

	/// <summary>
	/// Coins for one broken clay.
	/// </summary>
	public int GetClayHitReward()
	{
		return 10;
	}
}
