/*
 * Offers to continue a failed stage for 100 bucks, or to give up. Either choice drives the game
 * FSM and closes the retry menu.
 */
using UnityEngine;

public class UIStageRetry : MonoBehaviour {
	
	public void ButtonAct_Retry() {
		// On payment, the bonus score is applied and data is saved before CONTINUE is sent.
		// Without enough bucks, a dialog appears and the menu stays open.
		if (DataClass.Instance.userData.ConsumeCost(new DCCost(DCCostType.Bucks, 100))) {
			DataClass.Instance.gameData.ContinueGameBonusScore();
			DataClass.Instance.SaveUserData();
			GameControl.Instance.currentFsm.SendEvent("CONTINUE");
			MenuProvider.Instance.CloseMenu("MenuStageRetry");
		}
		else
			NotEnoughCredit.PopNotEnoughDlg(DCCostType.Bucks);
	}

	public void ButtonAct_Forgive() {
		GameControl.Instance.currentFsm.SendEvent("LOSE");
		MenuProvider.Instance.CloseMenu("MenuStageRetry");
	}
}
