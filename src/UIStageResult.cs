/*
 * Builds the result screen for a target-score stage. The stage is cleared when the total score
 * reaches the stage's target. The screen plays a win or lose sound, marks newly cleared missions
 * and new records, and shows the coin and exp earned. ButtonAct_EventStart opens the pending
 * level-up, time attack unlock and vs unlock popups in that order, passing itself as each popup's
 * callback. Level-up popups also unlock level achievements.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UIStageResult : MonoBehaviour {
	public SpriteRenderer modeSpr;
	public GameObject[] newStar;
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
	
	public TextMesh totalScoreText;
	
	public TextMesh earnCoinText;
	public TextMesh earnExpText;
	
	public TextMesh levelText;
	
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
		
		// The target comes from the season data for this stage number. For example, a total of
		// 1200 against a target of 1000 is a clear.
		_targetScore = DataClass.Instance.gameData.currentSeasonStatic.GetTargetScore(sd.stageNum);
		_stageClear = gd.GetTotalScore() >= _targetScore;
		
		bool getData = false;
		for (int i = 0; i < ConstData<TimeAttackConst>.list.Count; i++) {
			if (ConstData<TimeAttackConst>.list[i].stageLockNum == sd.stageNum) {
				_timeAttackNum = i;
				getData = true;
			}
		}
		// The time attack unlock is only flagged on the run that first clears the stage, when the
		// old best score was below the target.
		_newTimeAttackUnlockFlag = getData && oldStat.score < _targetScore && _stageClear;
		
		getData = false;
		for (int i = 0; i < ConstData<VsGameConst>.list.Count; i++) {
			// The last matching vs entry wins, and it only counts when the level rose during this
			// game.
			if (ConstData<VsGameConst>.list[i].levelLockNum == ud.level.Level) {
				_vsNum = i;
				getData = true;
			}
		}
		_newVsUnlockFlag = getData && ud.level.Level > oldStat.level;
		
		_newLevel = ud.level.Level > oldStat.level;
		
		_showTimeAttackUnlock = _newTimeAttackUnlockFlag;
		_showVsUnlock = _newVsUnlockFlag;
		_showLevelUp = _newLevel;
		
	}
	
	// Sound call
	public void SoundPop(string name) {
		// Plays the named sound at the origin for callers outside this component.
		DCUtility.soundPopAtOrigin (name);
	}
	
	private void UpdateUI() {
		// A win plays two sounds in sequence.
		if (_stageClear) {
			DCUtility.soundPopAtOrigin ("win");
			DCUtility.soundPopAtOrigin ("win2");
		}
		else {			DCUtility.soundPopAtOrigin ("lose");
		}
		
		switch (DataClass.Instance.gameData.selectedGameMode) {
			case DCGameMode.Pistol:
				modeSpr.sprite = SpriteProvider.GetSprite("iconPistol-big");
				break;
			case DCGameMode.Rifle:
				modeSpr.sprite = SpriteProvider.GetSprite("iconRifle-big");
				break;
		}
		
		var stageData = ud.GetSeasonData()[ud.GetRecentSeasonNum()].stageList;
		
		for (int i = 0; i < 3; i++) {
			// Star i appears only when mission i was not cleared before and is cleared now. Both
			// newStar and missionClearFlag need at least three entries.
			newStar[i].SetActive(oldStat.GetMission(i) == false && sd.missionClearFlag[i] == true);
		}
		
		newTargetScore.SetActive(sd.maxScore > oldStat.score);
		newTotalScore.SetActive(ssd.GetTotalScore() > oldStat.totalScore);
		newLevel.SetActive(ud.level.Level > oldStat.level);
		
		// Tab 1 is shown while any popup is pending, and _state mirrors that choice.
		btnTab.TabSelect(_newLevel || _newTimeAttackUnlockFlag || _newVsUnlockFlag ? 1 : 0);
		_state = _newLevel || _newTimeAttackUnlockFlag || _newVsUnlockFlag ? 1 : 0;
		
		stageNumText.text = (sd.stageNum + 1).ToString();
		targetScoreText.text = string.Format("<color=yellow>{0}</color>/{1}", gd.GetTotalScore (), _targetScore);
		modeSprite.sprite = SpriteProvider.GetSprite(gd.selectedGameMode == DCGameMode.Pistol ? "iconPistol-big" : "iconRifle-big");
		
		if (_stageClear) {
			targetScoreText.text = string.Format("<color=yellow>{0}</color>/{1}", gd.GetTotalScore (), _targetScore);
			// The coin reward row is chosen by stageNum / 100, so stage 150 uses row 1.
			earnCoinText.text = string.Format("{0}", ss.clearReward[sd.stageNum / 100].amount);
			earnExpText.text = string.Format("<size=36>+</size>{0}", gd.GetEarnedExp());
		}
		else {
			// A failed run shows the score in red and zero rewards.
			targetScoreText.text = string.Format("<color=red>{0}</color>/{1}", gd.GetTotalScore (), _targetScore);
			earnCoinText.text = "0";
			earnExpText.text = "0";
		}
		
		levelText.text = (ud.level.Level + 1).ToString();
		if (ud.level.Level >= ud.level.GetMaxLevel()) {
			expGauge.fillAmount = 1f;
			expText.text = "MAX";
		}
		else {
			int requireExp = ud.level.GetRequireExpForLevel(-1);
			expGauge.fillAmount = (float)ud.level.Exp / (float)requireExp;
			expText.text = string.Format("{0}/{1}", ud.level.Exp, requireExp);
		}
		
		// The "0" format shows the season total with no decimals.
		totalScoreText.text = ssd.GetTotalScore().ToString("0");
		
		_nextStageAvailable = stageData.Count > (ud.GetRecentStageNum() + 1) && stageData[ud.GetRecentStageNum() + 1].isPlayable == true;
		nextBtn.interactable = _nextStageAvailable;

	}

	/// <summary>
	/// While popups are pending, back advances the chain. Otherwise it sends EXIT_GAME to the
	/// current FSM.
	/// </summary>
	private void BackEvent() {
		if (_state > 0)
			ButtonAct_EventStart();
		else {
			GameControl.Instance.currentFsm.SendEvent("EXIT_GAME");
		}
	}
	
	public void ButtonAct_EventStart() {
		if (_showLevelUp) {
			_showLevelUp = false;
			var award = MenuProvider.Instance.OpenMenu("MsgLevelUpEvent").GetComponent<MsgLevelUpEvent>();
			// The last Init argument is 0 while another popup remains; otherwise it is 1 if the
			// next stage is available and 2 if not.
			award.Init(ButtonAct_EventStart, _showTimeAttackUnlock || _showVsUnlock ? 0 : _nextStageAvailable ? 1 : 2);
			
			Debug.Log("Level : " + ud.level.Level);
			// Level is zero-based, so 4 is displayed as level 5. Several thresholds can fire at
			// once: level 12 unlocks both the level 5 and level 10 achievements.
			if (ud.level.Level >= 4)
			{
				GameServiceManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_5", null);
			}
			
			if (ud.level.Level >= 9)
			{
				GameServiceManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_10", null);
			}
			
			if (ud.level.Level >= 19)
			{
				GameServiceManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_20", null);
			}
			
			if (ud.level.Level >= 29)
			{
				GameServiceManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_30", null);
			}
			
			if (ud.level.Level >= 39)
			{
				GameServiceManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_LEVEL_40", null);
			}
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
