using System;
using System.Collections.Generic;
using System.Linq;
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
	/// purchase before DataInit).
	/// </summary>
	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		gameData = new GameData();
		userData = DCFileManager.getFileData("userData").FileBody as UserData;
		OnShotgunChange = new DCAction();
		OnMissionDataChange = new DCAction();
		OnPlayerStateChangeInGame = new DCAction();
	}

	/// <summary>
	/// Loads the settings and applies their language, the const tables and the item lists, then
	/// prepares the user data (loaded at Awake or replaced by a restore), starts the day and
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

		userData.DataInit();

		if (timeDiffToPDT == TimeSpan.Zero)
			timeDiffToPDT = DateTime.Now - PacificNow();
		CheckPDTDayPass();
		gameData.ResetGame(userData);
	}

	static DateTime PacificNow()
	{
		return TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, "America/Los_Angeles");
	}

	public void SaveUserData()
	{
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

	// Shots in one play: a stage (and a continue) or a versus match; a final stage and a
	// shoot-off have two.
	const int PLAY_SHOTS = 6, FINAL_SHOTS = 2;

	public bool IsShotEnd()
	{
		return gameData.currentShotCount >= (IsFinalStage() || gameData.IsShootOffMode ? FINAL_SHOTS : PLAY_SHOTS);
	}

	/// <summary>
	/// After the regular shots of a versus match: a tie starts the shoot-off and gives 1;
	/// otherwise (also after the shoot-off) 0, and the match goes to its result.
	/// </summary>
	public int CheckShootOff()
	{
		List<ScoreboardData> board = gameData.scoreboardList;
		if (gameData.IsShootOffMode || board[0].GetTotalScore() != board[1].GetTotalScore())
			return 0;
		gameData.StartShootOff();
		return 1;
	}

	/// <summary>
	/// The last stage of every ten is a final, ranked against the scoreboard.
	/// </summary>
	public bool IsFinalStage()
	{
		return gameData.gameType == GameData.GameType.stage && gameData.currentStageData.stageNum % 10 == 9;
	}

	/// <summary>
	/// Records the stage after a play and saves; true when cleared. The best score and missions
	/// are kept on every play (it also runs before a continue); a clear adds the exp, pays the
	/// clear reward (a final: the medal reward for the place, the first-medal one while no medal
	/// was won) and opens the next stage.
	/// </summary>
	public bool SaveStageResult()
	{
		GameData gd = gameData;
		StageData sd = gd.currentStageData;
		ScoreboardData player = gd.scoreboardList[0];
		float total = gd.GetTotalScore();
		sd.maxScore = Math.Max(sd.maxScore, total);
		for (int i = 0; i < sd.missionList.Count && i < sd.missionClearFlag.Length; i++)
		{
			MissionData m = sd.missionList[i];
			float done = m.missionType == 0 ? player.perfectList.FindAll(p => p).Count : m.missionType == 1 ? player.scoreList.DefaultIfEmpty().Max() : total;
			sd.missionClearFlag[i] |= done >= m.missionValue;
		}
		// Ranked as the final result screen ranks: higher score, then the earlier last shot.
		int rank = gd.scoreboardList.Count(s => s.GetTotalScore() > total || s.GetTotalScore() == total && s.lastShotTime < player.lastShotTime);
		bool final = IsFinalStage();
		bool clear = final ? rank < 3 : total >= gd.currentSeasonStatic.GetTargetScore(sd.stageNum);
		if (clear)
		{
			int tier = sd.stageNum / 100;
			userData.level.AddExp(gd.GetEarnedExp());
			if (final)
			{
				gd.newMedalAcquire = sd.finalRank == 0;
				userData.AddCost((gd.newMedalAcquire ? gd.currentSeasonStatic.firstMedalReward : gd.currentSeasonStatic.finalRankReward)[tier].val[2 - rank]);
				sd.finalRank = sd.finalRank == 0 ? rank + 1 : Math.Min(sd.finalRank, rank + 1);
			}
			else
				userData.AddCost(gd.currentSeasonStatic.clearReward[tier]);
			List<StageData> stages = gd.currentSeasonData.stageList;
			if (stages.Count > sd.stageNum + 1)
				stages[sd.stageNum + 1].isPlayable = true;
		}
		SaveUserData();
		return clear;
	}

	/// <summary>
	/// The result screens' next button: moves to the next stage when it is playable.
	/// </summary>
	public bool NextStage()
	{
		List<StageData> stages = userData.seasonList[userData.recentSeasonNum].stageList;
		bool next = stages.Count > userData.recentStageNum + 1 && stages[userData.recentStageNum + 1].isPlayable;
		if (next)
		{
			userData.recentStageNum++;
			SaveUserData();
		}
		return next;
	}

	/// <summary>
	/// Keeps the best score of this time attack and pays half the score in coins; true for a new best.
	/// </summary>
	public bool SaveTimeAttackResult()
	{
		int score = (int)gameData.GetTotalScore();
		bool best = userData.timeAttackData.SetBestScore(gameData.selectedGameMode, gameData.currentTimeAttackConst.id, score);
		userData.Coin += (int)(0.5f * score);
		SaveUserData();
		return best;
	}

	/// <summary>
	/// A win (only a strictly higher score; a tie loses) pays the winner reward and adds it to the
	/// mode's total prize; true for a win.
	/// </summary>
	public bool SaveVsResult()
	{
		bool win = gameData.scoreboardList[0].GetTotalScore() > gameData.scoreboardList[1].GetTotalScore();
		if (win)
		{
			DCCost reward = gameData.currentVsGameConst.winnerReward;
			userData.AddCost(reward);
			if (gameData.selectedGameMode == DCGameMode.Pistol)
				userData.pistolVSTotalReward += reward.amount;
			else
				userData.rifleVSTotalReward += reward.amount;
		}
		SaveUserData();
		return win;
	}

	/// <summary>
	/// Coins for one broken clay.
	/// </summary>
	public int GetClayHitReward()
	{
		return AppData.Instance.clayHitReward;
	}
}
