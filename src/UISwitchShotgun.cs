/*
 * Opens the shop on tab 2, refreshing it in place when the shop FSM is already current.
 */
using UnityEngine;

public class UISwitchShotgun : MonoBehaviour {

	public void ButtonAct_SwitchShotgun() {
		UIShop._currentTab = 2;
		if (GameControl.Instance.currentFsm.name == "fsmShop")
			UIShop.Instance.Refresh();
		else 
			GameControl.Instance.currentFsm.SendEvent("SHOP");
    }
}
