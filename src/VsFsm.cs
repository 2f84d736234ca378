/*
 * Charges the current versus game's entry fee to user data.
 */
using UnityEngine;

public class VsFsm : MonoBehaviour 
{
    public void CosumeGameFee()
    {
        DataClass.Instance.userData.ConsumeCost(DataClass.Instance.gameData.currentVsGameConst.gameFee);
    }
}
