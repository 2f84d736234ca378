/*
 * Shows one time attack entry keyed by timeAttackId. A playable entry shows the localized name,
 * the best score for the given mode and the active background; a locked entry shows the stage that
 * unlocks it. Init must run before selection. Selecting a playable slot stores the mode and time
 * attack in game data and sends SELECT, while a locked slot opens a dialog.
 */
using UnityEngine;
using System;

public class UITimeAttackSlot : MonoBehaviour {
	DCGameMode _gameMode;
	bool _isPlayable;
	
	public DCTab contentsTab;
	public string timeAttackId;
	public SpriteRenderer bgActiveSpr;
	public SpriteRenderer bgDeactiveSpr;
	public TextMesh lockInfoText;
	public TextMesh nameText;
	public TextMesh bestScoreText;
	
	TimeAttackConst _tc;
	
	public void Init(DCGameMode gameMode, bool isPlayable) {
		_gameMode = gameMode;
		_isPlayable = isPlayable;
		UpdateUI();
	}
	
	void UpdateUI() {
		var ud = DataClass.Instance.userData;
		// The lookup throws if timeAttackId is not in the dictionary.
		_tc = ConstData<TimeAttackConst>.dict[timeAttackId];
		
		if (_isPlayable) {
			contentsTab.TabSelect(1);
			nameText.text = Localization.Get(_tc.gameName);
			bestScoreText.text = string.Format("{0}:{1}", Localization.Get("best"), ud.timeAttackData.GetBestScore(_gameMode, timeAttackId));
			// The background arrives asynchronously, and the callback assigns it later.
			_tc.bgSpriteRsc.LoadAsync(LoadActiveSpr, "img");
		}
		else {
			contentsTab.TabSelect(0);
			// The lock stage is shown one-based, so a stageLockNum of 9 reads as stage 10.
			lockInfoText.text = string.Format("{0}:{1}", Localization.Get("stage"), _tc.stageLockNum + 1);
			_tc.bgSpriteRsc.LoadAsync(LoadDeactiveSpr, "img");
		}
	}
	
	void LoadActiveSpr(string path, UnityEngine.Object spr) {
		try {
			// A non-sprite object becomes null through as, and any exception during assignment is
			// swallowed.
			bgActiveSpr.sprite = spr as Sprite;
		}
		catch {}
	}
	
	void LoadDeactiveSpr(string path, UnityEngine.Object spr) {
		try {
			bgDeactiveSpr.sprite = spr as Sprite;
		}
		catch {}
	}
	
	// Button event Slot select
	public void ButtonAct_Select() {
		// A locked slot only shows the unlock-condition dialog.
		if (_isPlayable == false) {
			var msgDlg = MenuProvider.Instance.InstanceMenu("MenuDialogueSimple", "UIAnchor").GetComponent<UIDialogueOneBtn>();
			msgDlg.Init(Localization.Get("timeAttack"), Localization.Get("unlockTimeAttackCond"), Localization.Get("ok"));
			return;
		}
		
		var ud = DataClass.Instance.userData;
		var gd = DataClass.Instance.gameData;
		
		// Mode, game type and time attack are all set before SendEvent, so they are in place when
		// SELECT fires.
		ud.recentGameMode = _gameMode;
		gd.selectedGameMode = _gameMode;
		
		gd.gameType = GameData.GameType.timeAttack;
		gd.currentTimeAttackConst = ConstData<TimeAttackConst>.dict[timeAttackId];
		
		GameControl.Instance.currentFsm.SendEvent("SELECT");
	}
}
