/*
 * Tells the player that a price cannot be paid and offers a jump to a shop. A yes on the dialog
 * calls PopCreditMenu, which picks the shop by gameFlag. It then refreshes that shop in place if
 * it is the current state, or sends the state machine an event to open it.
 */
using UnityEngine;

public static class NotEnoughCredit
{
    public static void PopNotEnoughDlg(DCCostType costType)
    {
        if (costType == DCCostType.Coin)
        {
            Transform transDlg = MenuProvider.Instance.InstanceMenu("MenuDialogue", "UIAnchor");
            UIDialogue uidlg = transDlg.GetComponent<UIDialogue>();
            uidlg.Init(Localization.Get("costNotEnough"), Localization.Get("notEnoughCoin"), Localization.Get("yes"), Localization.Get("no"),
                delegate (int num)
                {
                    if (num == 0)
                    {
                        // A coin shortfall opens credit-shop tab 1, or shop tab 8 in the other
                        // mode. A bucks shortfall opens tab 0, or shop tab 7.
                        NotEnoughCredit.PopCreditMenu(1);
                    }
                });
        }
        else if (costType == DCCostType.Bucks)
        {
            Transform transDlg = MenuProvider.Instance.InstanceMenu("MenuDialogue", "UIAnchor");
            UIDialogue uidlg = transDlg.GetComponent<UIDialogue>();
            uidlg.Init(Localization.Get("costNotEnough"), Localization.Get("notEnoughBucks"), Localization.Get("yes"), Localization.Get("no"),
                delegate (int num)
                {
                    if (num == 0)
                    {
                        NotEnoughCredit.PopCreditMenu(0);
                    }
                });
        }
    }

    public static void PopCreditMenu(int num)
    {
        if (DataClass.Instance.gameData.gameFlag > 0)
        {
            UICreditShop._currentTab = num;

            if (GameControl.Instance.currentFsm.name == "fsmCreditShop")
            {
                UICreditShop.Instance.Refresh();
            }
            else
            {
                GameControl.Instance.currentFsm.SendEvent("CREDIT_SHOP");
            }
        }
        else
        {
            // num 0 maps to shop tab 7, and any other value maps to 8.
            UIShop._currentTab = num == 0 ? 7 : 8;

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

    public static void PopNotEnoughDlg(DCCost cost)
    {
        PopNotEnoughDlg(cost.type);
    }

    /// <summary>
    /// Sums coin and bucks amounts separately and shows at most one dialog, checking bucks first.
    /// Example: two coin costs of 50 and 30 total 80, so with 60 coins and no bucks cost the coin
    /// dialog opens. Other cost types are not counted.
    /// </summary>
    public static void PopNotEnoughDlg(DCCost[] cost)
    {
        UserData userData = DataClass.Instance.userData;
        int bucks = 0;
        int coins = 0;

        for (int i = 0; i < cost.Length; i++)
        {
            switch (cost[i].type)
            {
                case DCCostType.Coin:
                    coins += cost[i].amount;
                    break;
                case DCCostType.Bucks:
                    bucks += cost[i].amount;
                    break;
            }
        }

        if(bucks > 0 && userData.Bucks < bucks)
        {
            PopNotEnoughDlg(DCCostType.Bucks);
        }
        else if(coins > 0 && userData.Coin < coins)
        {
            PopNotEnoughDlg(DCCostType.Coin);
        }
    }
}
