/*
 * Enables the next-stage button only when the stage after the most recent one exists in the
 * current season and is playable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStageFinalFailed : MonoBehaviour
{
    public Button nextBtn;

    bool _nextStageAvailable;

    void OnEnable()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        UserData uData = DataClass.Instance.userData;

        var list = uData.GetSeasonData()[uData.GetRecentSeasonNum()].stageList;

        // The count check comes first and short-circuits the index: with 5 stages and a recent
        // stage of 4, 5 > 5 is false and list[5] is never read.
        this._nextStageAvailable = list.Count > uData.GetRecentStageNum() + 1 && list[uData.GetRecentStageNum() + 1].isPlayable == true;
        this.nextBtn.interactable = this._nextStageAvailable;
    }
}
