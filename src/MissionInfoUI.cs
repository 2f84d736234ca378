/*
 * Shows the current stage's mission texts, clear stars and score target. It refreshes whenever the
 * mission-data event fires while the component is enabled.
 */
using UnityEngine;

public class MissionInfoUI : MonoBehaviour
{
    [Header("<- 미션 내용 ->")]
    public TextMesh[] missionText;

    [Header("<- 미션 완료 마크 ->")]
    public GameObject[] missionStarMark;

    [Header("<- 점수 미션 텍스트 ->")]
    public TextMesh specScoreMissionTarget;

    private StageData stageData;

    void OnEnable()
    {
        // Nothing is subscribed before the game has started or when DataClass is missing.
        // OnDisable skips the unsubscribe under the same test.
        if (!StartFlag.isStart || DataClass.Instance == null)
        {
            return;
        }

        DataClass.Instance.OnMissionDataChange.OnAction += UpdateUI;
        UpdateUI();
    }

    void OnDisable()
    {
        if (!StartFlag.isStart || DataClass.Instance == null)
        {
            return;
        }

        DataClass.Instance.OnMissionDataChange.OnAction -= UpdateUI;
    }

    void UpdateUI()
    {
        // The stage is resolved from the recent season and stage numbers only on the first update
        // and is then reused for as long as this component exists.
        if (stageData == null)
        {
            UserData userData = DataClass.Instance.userData;
            SeasonData seasonData = userData.GetSeasonData()[userData.GetRecentSeasonNum()];
            stageData = seasonData.stageList[userData.GetRecentStageNum()];
        }

        for (int i = 0; i < stageData.missionList.Count; i++)
        {
            // Missions beyond the length of the text or star array are skipped rather than
            // written.
            if (missionText != null && missionText.Length > i)
            {
                missionText[i].text = string.Format("{0}. {1}", (i + 1), stageData.missionList[i].GetMissionString());
            }

            if (missionStarMark != null && missionStarMark.Length > i)
            {
                missionStarMark[i].SetActive(stageData.missionClearFlag[i]);
            }
        }

        if (specScoreMissionTarget != null)
        {
            // Reads mission index 2 directly, so the stage needs at least three missions. The
            // target text is blanked once that mission is cleared.
            specScoreMissionTarget.text = stageData.missionClearFlag[2] ? string.Empty : stageData.missionList[2].missionValue.ToString();
        }
    }
}
