/*
 * Builds the final result screen for a ranked stage. When enabled, it sorts the scoreboard, finds
 * the player's place, treats a top-three place as a clear, and works out which popups are pending:
 * medal, level up, time attack unlock and vs unlock. It then fills the texts and shows the reward
 * for that place. ButtonAct_EventStart opens the pending popups one at a time and passes itself as
 * each popup's callback, so closing one popup opens the next. When no popup is left, it returns
 * the tab to 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIStageFinalResult : MonoBehaviour {
	
	public SpriteRenderer modeSpr;
	public RankSlotUI[] rankSlots;
	public GameObject newTargetScore;
	public GameObject newTotalScore;
	public GameObject newLevel;
	
	private bool _newTimeAttackUnlockFlag = false;
	private bool _newVsUnlockFlag = false;
	private bool _stageClear = false;
	private bool _newLevel = false;
	
	public TextMesh stageNumText;
	public TextMesh targetScoreText;
	public SpriteRenderer modeSprite;
	
	[Header ("<- 획득보상 ->")]
	public SpriteRenderer rewardIcon;
	public TextMesh earnRewardText;
	
	[Header ("<- 총점 ->")]
	public TextMesh totalScoreText;
	
	[Header ("<- 획득 경험치 ->")]
	public TextMesh earnExpText;
	
	[Header ("<- 레벨 ->")]
	public TextMesh levelText;
	
	[Header ("<- 경험치 ->")]
	public TextMesh expText;
	public Image expGauge;
	
	public DCTab btnTab;
	public Button nextBtn;
	
	private UserData ud;
	private GameData gd;
	private GameData.OldStat oldStat;
	private StageData sd;
	private SeasonData ssd;
	private SeasonStatic ss;
	
	private int _state = 0;
	private int _targetScore;
	private int _timeAttackNum;
	private bool _showTimeAttackUnlock;
	private int _vsNum;
	private bool _showVsUnlock;
	private bool _showLevelUp;
	private bool _showMedal;
	
	private bool _nextStageAvailable;
	
	void OnEnable() {
		DataInit();
		UpdateUI();
	}
	
	private void DataInit() {
		
		ud = DataClass.Instance.userData;
		gd = DataClass.Instance.gameData;
		oldStat = gd.oldStat;
		sd = gd.currentStageData;
		ss = gd.currentSeasonStatic;
		ssd = gd.currentSeasonData;

		// Each record keeps its scoreboard position as index, so index 0 remains the player's
		// entry after sorting.
		rankRecord = new List<RankRecord>();
		for (int i = 0; i < gd.scoreboardList.Count; i++) {
			rankRecord.Add(new RankRecord(i, 
			                              gd.scoreboardList[i].GetTotalScore(), 
			                              gd.scoreboardList[i].lastShotTime));
		}
		// Higher total score ranks first, and ties go to the smaller lastShotTime. For example,
		// scores 90 at time 5, 90 at time 3 and 80 sort as the 90 at time 3, then the 90 at time
		// 5, then the 80.
		rankRecord = rankRecord.OrderByDescending (kp => kp.score).ThenBy(kp => kp.shotTime).Select(kp => kp).ToList();

		for (int i = 0; i < rankRecord.Count; i++) {
			if (rankRecord[i].index == 0) {
				_playerRank = i;
				break;
			}
		}
		
		
		// rankRecord must hold at least as many entries as there are rank slots. The i-th slot
		// shows the i-th ranked entry and flags it when it is the player's.
		for (int i = 0; i < rankSlots.Length; i++) {
			rankSlots[i].Init(rankRecord[i].index, (rankRecord[i].index == 0));
		}
		
		
		// Places 0, 1 and 2 count as a clear.
		_stageClear = _playerRank < 3;
		
		bool getData = false;
		// The loop has no break, so the last TimeAttackConst whose stageLockNum matches this stage
		// supplies _timeAttackNum.
		for (int i = 0; i < ConstData<TimeAttackConst>.list.Count; i++) {
			if (ConstData<TimeAttackConst>.list[i].stageLockNum == sd.stageNum) {
				_timeAttackNum = i;
				getData = true;
			}
		}
		
		_newTimeAttackUnlockFlag = (oldStat.finalRank == 0 && _stageClear && getData);
		
		getData = false;
		for (int i = 0; i < ConstData<VsGameConst>.list.Count; i++) {
			// As with time attack, the last vs entry locked at the current level wins. The unlock
			// is only flagged when the level rose during this game.
			if (ConstData<VsGameConst>.list[i].levelLockNum == ud.level.Level) {
				_vsNum = i;
				getData = true;
			}
		}
		_newVsUnlockFlag = getData && ud.level.Level > oldStat.level;

		_newLevel = ud.level.Level > oldStat.level;
		
		
		
		// The medal popup is queued only for a clear (a top-three place), and then the tab below
		// starts on 1.
		_showMedal = _stageClear;
		_showTimeAttackUnlock = _newTimeAttackUnlockFlag;
		_showVsUnlock = _newVsUnlockFlag;
		_showLevelUp = _newLevel;
		
	}

	private List<RankRecord> rankRecord;
	private int _playerRank;
	private class RankRecord {
		/// <summary>
		/// index is the position in gd.scoreboardList before sorting.
		/// </summary>
		public int index;
		public float score;
		public float shotTime;
		public RankRecord(int _index, float _score, float _shotTime) {
			index = _index;
			score = _score;
			shotTime = _shotTime;
		}
		
	}
	
	private void UpdateUI() {
		switch (DataClass.Instance.gameData.selectedGameMode) {
			case DCGameMode.Pistol:
				modeSpr.sprite = SpriteProvider.GetSprite("iconPistol-big");
				break;
			case DCGameMode.Rifle:
				modeSpr.sprite = SpriteProvider.GetSprite("iconRifle-big");
				break;
		}

		// This stage list of the recent season is used at the end to decide whether the next stage
		// can be played.
		var stageData = ud.GetSeasonData()[ud.GetRecentSeasonNum()].stageList;

		newTargetScore.SetActive(sd.maxScore > oldStat.score);
		newTotalScore.SetActive(ssd.GetTotalScore() > oldStat.totalScore);
		newLevel.SetActive(ud.level.Level > oldStat.level);

		// Tab 1 is shown while any popup is pending, and _state mirrors the tab choice.
		btnTab.TabSelect(_showMedal || _newLevel || _newTimeAttackUnlockFlag || _newVsUnlockFlag ? 1 : 0);
		_state = _showMedal || _newLevel || _newTimeAttackUnlockFlag || _newVsUnlockFlag ? 1 : 0;

		stageNumText.text = (sd.stageNum + 1).ToString();
		// The score line shows the game's total score.
		targetScoreText.text = gd.GetTotalScore().ToString();
		modeSprite.sprite = SpriteProvider.GetSprite(gd.selectedGameMode == DCGameMode.Pistol ? "iconPistol-big" : "iconRifle-big");
		
		if (_stageClear) {
			earnExpText.text = string.Format("<size=36>+</size>{0}", gd.GetEarnedExp());
			
			if (DataClass.Instance.gameData.newMedalAcquire) {
				// Reward rows are chosen by stageNum / 100, so stage 234 uses row 2. Columns are
				// reversed by rank: first place reads column 2 and third place reads column 0.
				var award = ss.firstMedalReward[ sd.stageNum / 100].val[2 - _playerRank];
				
				rewardIcon.sprite = SpriteProvider.GetSprite(award.type == DCCostType.Bucks ? "bucks-big" : "coin-big");
				earnRewardText.text = award.amount.ToString();
			}
			else {
				DCCost award = ss.finalRankReward[sd.stageNum / 100].val[2 - _playerRank];
				rewardIcon.sprite = SpriteProvider.GetSprite(award.type == DCCostType.Bucks ? "bucks-big" : "coin-big");
				earnRewardText.text = award.amount.ToString();
			}
		}
		
		// Level is stored zero-based and displayed one-based.
		levelText.text = (ud.level.Level + 1).ToString();
		if (ud.level.Level >= ud.level.GetMaxLevel()) {
			expGauge.fillAmount = 1f;
			expText.text = "MAX";
		}
		else {
			// Fill is Exp divided by the required exp, so 30 of 120 gives 0.25.
			int requireExp = ud.level.GetRequireExpForLevel(-1);
			expGauge.fillAmount = (float)ud.level.Exp / (float)requireExp;
			expText.text = string.Format("{0}/{1}", ud.level.Exp, requireExp);
		}
		// The next stage is available when the list has an entry after the recent stage and that
		// entry is playable. For example, with recent stage 4 and 10 stages, stage 5 is checked.
		_nextStageAvailable = stageData.Count > (ud.GetRecentStageNum() + 1) && stageData[ud.GetRecentStageNum() + 1].isPlayable == true;
		nextBtn.interactable = _nextStageAvailable;
	}
	
	/// <summary>
	/// The popup order is medal, then level up, then time attack, then vs. Each branch clears its
	/// own flag before opening the popup, so the callback moves on. The last Init argument is 0
	/// while another popup remains; otherwise it is 1 if the next stage is available and 2 if not.
	/// </summary>
	public void ButtonAct_EventStart() {
		if (_showMedal) {
			_showMedal = false;
			
			var showMedal = MenuProvider.Instance.OpenMenu("MsgGetMedal").GetComponent<MsgGetMedal>();
			// 2 - _playerRank turns first place into 2 and third place into 0.
			showMedal.Init(2 - _playerRank, 
				               ButtonAct_EventStart, 
				               _showLevelUp || _showTimeAttackUnlock || _showVsUnlock ? 0 : _nextStageAvailable ? 1 : 2);
		}
		else if (_showLevelUp) {
			_showLevelUp = false;
			var award = MenuProvider.Instance.OpenMenu("MsgLevelUpEvent").GetComponent<MsgLevelUpEvent>();
			award.Init(ButtonAct_EventStart, _showTimeAttackUnlock || _showVsUnlock ? 0 : _nextStageAvailable ? 1 : 2);	//메달상하고 같이뜨는메뉴라 바로다음 안뜨도록 메달상먼저 출력
		}
		else if (_showTimeAttackUnlock) {
			_showTimeAttackUnlock = false;
			var unlockTimeAttack = MenuProvider.Instance.OpenMenu("MsgUnlockTimeAttack").GetComponent<MsgUnlockTimeAttack>();
			unlockTimeAttack.Init(_timeAttackNum, ButtonAct_EventStart, _showVsUnlock ? 0 : _nextStageAvailable ? 1 : 2);
		}
		else if (_showVsUnlock) {
			_showVsUnlock = false;
			var unlockVsGame = MenuProvider.Instance.OpenMenu("MsgUnlockVsGame").GetComponent<MsgUnlockVsGame>();
			unlockVsGame.Init(_vsNum, ButtonAct_EventStart, _nextStageAvailable ? 1 : 2);
		}
		else {
			_state = 0;
			btnTab.TabSelect(0);
		}
		
		
	}
}
