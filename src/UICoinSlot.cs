/*
 * Shows the player's coin count. While the versus start menu is up and its fee is paid in coins,
 * it shows the count minus that fee instead. It listens to coin changes and to MenuVsStartInfo's
 * pop flag, but only once StartFlag.isStart is set.
 */
using DC;
using DG.Tweening;
using UnityEngine;

public class UICoinSlot : MonoBehaviour
{
    public DCCountingText coinText;

    private bool isVsGameFeeMode = false;

    private void OnEnable()
    {
        if (!StartFlag.isStart)
        {
            return;
        }

        DataClass.Instance.userData.OnCoinChange.OnAction += UpdateUI;
        MenuVsStartInfo.OnVsStartUIPop.OnAction += UpdateGameFeeMode;
        isVsGameFeeMode = false;
        // The static field is read directly so the slot matches the menu's current state, not just
        // later changes.
        UpdateGameFeeMode(MenuVsStartInfo._hasVsStartUIPop);
        UpdateUI(DataClass.Instance.userData.Coin);
    }

    private void OnDisable()
    {
        if (!StartFlag.isStart)
        {
            return;
        }

        DataClass.Instance.userData.OnCoinChange.OnAction -= UpdateUI;
        MenuVsStartInfo.OnVsStartUIPop.OnAction -= UpdateGameFeeMode;
    }

    private void UpdateGameFeeMode(bool mode)
    {
        isVsGameFeeMode = mode;
        UpdateUI(DataClass.Instance.userData.Coin);
    }

    private void UpdateUI(int num)
    {
        if (isVsGameFeeMode && DataClass.Instance.gameData.currentVsGameConst.gameFee.type == DCCostType.Coin)
        {
            coinText.Val = num - DataClass.Instance.gameData.currentVsGameConst.gameFee.amount;
        }
        else
        {
            coinText.Val = num;
        }
    }
}
