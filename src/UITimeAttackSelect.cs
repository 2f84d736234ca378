/*
 * Lists the time attack slots for the user's recent mode. Each slot is marked playable once the
 * last playable stage reaches its lock stage. Switching mode toggles between Rifle and Pistol and
 * plays a turn animation that refreshes the slots halfway through.
 */
using UnityEngine;
using DG.Tweening;

public class UITimeAttackSelect : MonoBehaviour {
	public DCTab modeTab;
	public UITimeAttackSlot[] timeAttackSlot;
	
	public Transform anchor;
	public Transform spinAnchor;
	
	Sequence seq;

	void OnEnable() {
		// Killing the running sequence and zeroing both rotations happens before the StartFlag
		// check, so a re-enabled panel always starts unrotated.
		if (seq != null)
			seq.Kill();
		
		anchor.localEulerAngles = Vector3.zero;
		spinAnchor.localEulerAngles = Vector3.zero;
		
		if (!StartFlag.isStart)
			return;
		
		UpdateUI();
	}

	void UpdateUI() {
		var ud = DataClass.Instance.userData;

		// Rifle selects tab 0; any other mode selects tab 1.
		modeTab.TabSelect(ud.recentGameMode == DCGameMode.Rifle ? 0 : 1);
		
		var lastPlayableStage = ud.GetLastPlayableStageNum();
		for (int i = 0; i < timeAttackSlot.Length; i++) {
			// Every slot's timeAttackId must exist in the dictionary.
			var tConst = ConstData<TimeAttackConst>.dict[timeAttackSlot[i].timeAttackId];
			timeAttackSlot[i].Init(
				ud.recentGameMode,
				lastPlayableStage >= tConst.stageLockNum);
		}
	}
	
	// Button event SwitchMode
	public void ButtonAct_SwitchMode() {
		var ud = DataClass.Instance.userData;
		
		// Any mode other than Rifle switches to Rifle.
		if (ud.recentGameMode == DCGameMode.Rifle)
			ud.recentGameMode = DCGameMode.Pistol;
		else
			ud.recentGameMode = DCGameMode.Rifle;
		
		SwitchModeAnim();
	}

	void SwitchModeAnim() {
		if (seq != null)
			seq.Kill();

		seq = DOTween.Sequence();
		// Two relative 90-degree turns make 180 degrees. The slots refresh, and spinAnchor gains
		// 180 degrees around y, at the midpoint between the turns.
		seq.Append(anchor.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).SetRelative().SetEase(Ease.InSine))
			.AppendCallback(() => {
				UpdateUI();
				spinAnchor.localEulerAngles = new Vector3(0, spinAnchor.localEulerAngles.y + 180, 0);
			})
			.Append(anchor.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).SetRelative().SetEase(Ease.OutSine));
		seq.Play();
	}
}
