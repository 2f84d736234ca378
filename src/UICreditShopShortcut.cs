/*
 * Sets the shop's tab to 7, then refreshes the shop if it is already open or sends the SHOP event
 * if not.
 */
using DC;
using UnityEngine;

public class UICreditShopShortcut : MonoBehaviour
{
    public void ButtonAct_Shop()
    {
		UIShop._currentTab = 7;
		if (GameControl.Instance.currentFsm.name == "fsmShop")
		{
			UIShop.Instance.Refresh();
		}
		else
		{
			GameControl.Instance.currentFsm.SendEvent("SHOP");
		}
	}
}
