using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The current game's state that the screens read: mode, stage, scoreboard, boosts, wind and the
/// play objects, with the events the screens listen to.
/// </summary>
public class GameData
{
	public enum GameType
	{
		stage,
		timeAttack,
		vsGame
	}

	public enum GameState
	{
		Ready,
		Play
	}

	/// <summary>
	/// The player's records as they were when the game started.
	/// </summary>
	public class OldStat
	{
		public int finalRank;
		public int level;
		public float score;
		public float totalScore;
		public bool[] missionClearFlag = new bool[3];

		public bool GetMission(int num)
		{
			return missionClearFlag[num];
		}
	}

	static readonly string[] rivalNames = { "Alex", "Mina", "Kenji", "Sora", "Liam" };

	public GameType gameType;
	public GameState gameState;
	public bool gamePlayIsConfirmed;
	public DCGameMode selectedGameMode;

	// [0] the target, [1] its TargetScore child.
	public GameObject[] currentTargetObj = new GameObject[2];
	public GameObject currentCharObj;
	public GameObject current1stCharObj;
	public CharOutfit currentCharOutfit;
	public CharOutfit currentChat1stOutfit;
	public Transform currentAimpoint1;
	public ScopeAimTime scopeTime;
	public Camera scopeCam;
	public Camera mainCam;
	public TriggerMachine triggerMachine;

	public StageData currentStageData;
	public SeasonData currentSeasonData;
	public SeasonStatic currentSeasonStatic;
	public TimeAttackConst currentTimeAttackConst;
	public VsGameConst currentVsGameConst;
	public OldStat oldStat = new OldStat();

	// Entry 0 is the player.
	public List<ScoreboardData> scoreboardList = new List<ScoreboardData>();
	// Zero-based: the shots taken so far.
	public int currentShotCount;
	public bool secondPlay;
	public bool newMedalAcquire;

	public bool isFullScreenAdsDisplayed;
	// Above 0 while the shop is reached from a game.
	public int gameFlag;
	// 0 not requested, 1 loading, 2 loaded.
	public int loadeLeaderboard1;
	public int loadeLeaderboard2;
	public int loadeLeaderboard3;

	public CharacterData playerData = new CharacterData(false);
	public CharacterData vsPlayerData;
	public bool isVSReady;
	public bool isVSPlay;

	public DCAction OnScoreDataChange = new DCAction();
	// The scoreboard index that changed.
	public DCAction<int> OnScoreDataFinalChange = new DCAction<int>();
	public DCAction<bool> OnShootOffModeChange = new DCAction<bool>();
	public DCAction<float> OnWindChange = new DCAction<float>();

	Dictionary<string, int> boostLevel = new Dictionary<string, int>();
	bool isShootOffMode;
	float wind;

	// This turn's wind in metres; the sign gives the direction.
	public float Wind
	{
		get { return wind; }
	}

	public bool IsShootOffMode
	{
		get { return isShootOffMode; }
		set { isShootOffMode = value; OnShootOffModeChange.doAction(isShootOffMode); }
	}

	/// <summary>
	/// Starts a new game on the user's recent season and stage: the records as they stand become
	/// oldStat, and the scoreboard and shots start empty. Boosts bought before a versus match
	/// are kept for it (its end clears them).
	/// </summary>
	public void ResetGame(UserData user)
	{
		gameState = GameState.Ready;
		gamePlayIsConfirmed = false;
		currentShotCount = 0;
		secondPlay = false;
		newMedalAcquire = false;
		isShootOffMode = false;

		scoreboardList = new List<ScoreboardData> { new ScoreboardData("PLAYER") };
		foreach (string n in rivalNames)
			scoreboardList.Add(new ScoreboardData(n));

		currentSeasonData = user.GetSeasonData()[user.GetRecentSeasonNum()];
		currentStageData = currentSeasonData.stageList[user.GetRecentStageNum()];
		currentSeasonStatic = ConstData<SeasonStatic>.list[user.GetRecentSeasonNum()];

		oldStat = new OldStat();
		oldStat.level = user.level.Level;
		oldStat.finalRank = currentStageData.finalRank;
		oldStat.score = currentStageData.maxScore;
		oldStat.missionClearFlag = (bool[])currentStageData.missionClearFlag.Clone();
		oldStat.totalScore = currentSeasonData.GetTotalScore();
		if (gameType == GameType.timeAttack)
			oldStat.totalScore = user.timeAttackData.GetBestScore(selectedGameMode, currentTimeAttackConst.id);
		NextWind();
	}

	/// <summary>
	/// The scoring hook: one shot of the player, then one of each rival on the scoreboard (the
	/// versus opponent, or a final stage's five), each raising the score events; then the next
	/// turn's wind.
	/// </summary>
	public void AddPlayerScore(float score, bool perfect)
	{
		currentShotCount++;
		AddScore(0, score, perfect);
		int rivals = gameType == GameType.vsGame ? 1 : DataClass.Instance.IsFinalStage() ? 5 : 0;
		TargetScore target = rivals > 0 ? currentTargetObj[1].GetComponent<TargetScore>() : null;
		for (int i = 1; i <= rivals; i++)
		{
			// No skill data: a shot landing at a random distance from the centre.
			float rivalScore = target.GetScore(target.transform.position + Vector3.right * Random.Range(0f, target.radius));
			AddScore(i, rivalScore, rivalScore >= target.maxScore);
		}
		NextWind();
	}

	void AddScore(int index, float score, bool perfect)
	{
		ScoreboardData entry = scoreboardList[index];
		entry.scoreList.Add(score);
		entry.perfectList.Add(perfect);
		entry.shotCount++;
		entry.lastShotTime = Time.time;
		OnScoreDataChange.doAction();
		OnScoreDataFinalChange.doAction(index);
	}

	/// <summary>
	/// A versus shoot-off: both entries start again for the shoot-off's shots.
	/// </summary>
	public void StartShootOff()
	{
		currentShotCount = 0;
		IsShootOffMode = true;
		for (int i = 0; i < 2; i++)
		{
			scoreboardList[i] = new ScoreboardData(scoreboardList[i].playerName);
			OnScoreDataChange.doAction();
			OnScoreDataFinalChange.doAction(i);
		}
	}

	/// <summary>
	/// Each turn's wind: up to half a metre either way on a season's first stage, rising to two over the season.
	/// </summary>
	void NextWind()
	{
		float max = 0.5f + 1.5f * currentStageData.stageNum / currentSeasonData.stageList.Count;
		wind = Random.Range(-max, max);
		OnWindChange.doAction(wind);
	}

	/// <summary>
	/// How far the wind moves this turn's shot sideways, in metres: the wind less the equipped
	/// WindPierce (never below 0), cut by the mode's wind shield share (its option plus the slow
	/// boost, as UIOptionDisaply adds them).
	/// </summary>
	public float GetWindDrift(UserData user)
	{
		float drift = Mathf.Max(0f, Mathf.Abs(wind) - user.GetEquippedItemOptionOf(ItemOption.OptionType.WindPierce));
		ItemOption.OptionType shieldType = selectedGameMode == DCGameMode.Rifle ? ItemOption.OptionType.WindShieldDis : ItemOption.OptionType.WindShieldPre;
		float shield = user.GetEquippedItemOptionOf(shieldType, selectedGameMode);
		int slow = GetBoostLevel("slow");
		if (slow > 0)
			shield += BoostStatic.dict["slow"].boostValue[slow - 1] / 100f;
		return Mathf.Sign(wind) * drift * (1f - Mathf.Clamp01(shield));
	}

	public float GetTotalScore()
	{
		return scoreboardList[0].GetTotalScore();
	}

	/// <summary>
	/// One exp per whole point scored.
	/// </summary>
	public int GetEarnedExp()
	{
		return (int)GetTotalScore();
	}

	/// <summary>
	/// A paid continue: the first play's two best shots stay as a bonus, ahead of the second play's
	/// shots on the scoreboard, and a second play starts.
	/// </summary>
	public void ContinueGameBonusScore()
	{
		ScoreboardData player = scoreboardList[0];
		while (player.scoreList.Count > 2)
		{
			int low = player.scoreList.IndexOf(player.scoreList.Min());
			player.scoreList.RemoveAt(low);
			player.perfectList.RemoveAt(low);
		}
		secondPlay = true;
		currentShotCount = 0;
		OnScoreDataChange.doAction();
	}

	/// <summary>
	/// Every ten stages share a target; the target stands 10 to 28 metres away, further each stage.
	/// </summary>
	public string GetTargetIdForThisTurn()
	{
		int stage = currentStageData.stageNum;
		return ConstData<TargetConst>.list[stage / 10 % ConstData<TargetConst>.list.Count].id;
	}

	public Vector3 GetTargetPosForThisTurn()
	{
		int stage = currentStageData.stageNum;
		return new Vector3(0f, 0f, 10f + 2f * (stage % 10));
	}

	public int GetBoostLevel(string boostId)
	{
		int level;
		return boostLevel.TryGetValue(boostId, out level) ? level : 0;
	}

	public void SetBoostLevel(string boostId, int level)
	{
		boostLevel[boostId] = level;
	}
}
