/*
 * Shows the player's bucks. While enabled it listens for bucks changes and the vs-start popup
 * event, and it subtracts the current vs game's fee when that popup is up and the fee is paid in
 * bucks.
 */
using UnityEngine;

public class UIBuckSlot : MonoBehaviour {
	public DCCountingText buckText;
	
	bool isVsGameFeeMode;
	
	void OnEnable() {
		// Before StartFlag is set it neither subscribes nor unsubscribes, which keeps OnEnable and
		// OnDisable paired.
		if (!StartFlag.isStart)
			return;
		
		var ud = DataClass.Instance.userData;
		
		ud.OnBucksChange.OnAction += UpdateUI;
		MenuVsStartInfo.OnVsStartUIPop.OnAction += UpdateGameFeeMode;
		
		isVsGameFeeMode = false;
		UpdateGameFeeMode(MenuVsStartInfo.HasVsStartUIPop);
		UpdateUI(ud.Bucks);
	}

	void OnDisable() {
		if (!StartFlag.isStart)
			return;
		
		var ud = DataClass.Instance.userData;
		
		ud.OnBucksChange.OnAction -= UpdateUI;
		MenuVsStartInfo.OnVsStartUIPop.OnAction -= UpdateGameFeeMode;
	}
	
	void UpdateGameFeeMode(bool mode) {
		isVsGameFeeMode = mode;
		UpdateUI(DataClass.Instance.userData.Bucks);
	}
	
	void UpdateUI(int num) {
		buckText.Val = num;
		
		// For example, with 500 bucks and a 100-buck fee while the popup is up, the text shows
		// 400.
		if (isVsGameFeeMode && DataClass.Instance.gameData.currentVsGameConst.gameFee.type == DCCostType.Bucks)
			buckText.Val = num - DataClass.Instance.gameData.currentVsGameConst.gameFee.amount;
		else
			buckText.Val = num;
	}
}
