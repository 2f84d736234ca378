/*
 * Shows the current player's per-shot scores, the running total against the stage target, and
 * which shot is active. It refreshes on enable and on every score-change event while enabled, and
 * it does nothing until the game has started. Mission score markers are hidden on each enable and
 * turned on one at a time through SetMarkMissionSpec.
 */
using UnityEngine;

public class UIScoreboard : MonoBehaviour {

	public TextMesh[]	scoreText;
	public TextMesh		totalScoreText;
	public DCTab		currentShotSelect;

	// 미션에 사용되는 점수 깃발들
	public GameObject[] missionSpecScoreMarker;

	SeasonStatic seasonData;

	void OnEnable()
	{
		if (!StartFlag.isStart || DataClass.Instance == null)
			return;

		DataClass.Instance.gameData.OnScoreDataChange.OnAction += UpdateUI;

		for (int i = 0; i < missionSpecScoreMarker.Length; ++i)
		{
			missionSpecScoreMarker[i].SetActive(false);
		}

		UpdateUI();
	}

	void OnDisable()
	{
		if (!StartFlag.isStart || DataClass.Instance == null)
			return;

		DataClass.Instance.gameData.OnScoreDataChange.OnAction -= UpdateUI;
	}

	public void SetMarkMissionSpec(int num)
	{
		if (missionSpecScoreMarker == null)
			return;
		// Out-of-range marker indices are ignored.
		if (num < 0 || num >= missionSpecScoreMarker.Length)
			return;

		missionSpecScoreMarker[num].SetActive(true);
	}

	void UpdateUI()
	{
		var game = DataClass.Instance.gameData;
		float totalScore = game.GetTotalScore();

		for (int i = 0; i < scoreText.Length; ++i)
		{
			// Only shots already taken get a text, and perfect shots are shown in yellow.
			if (i < game.currentShotCount)
			{
				if (game.secondPlay)
				{
					scoreText[i].gameObject.SetActive(true);
					// In a second play, text i shows shot i + 2, so the first text shows the third
					// shot's score.
					scoreText[i].text = game.scoreboardList[0].GetProperScore(i + 2).ToString("0");
					scoreText[i].color = game.scoreboardList[0].IsPerfectShot(i + 2) ? Color.yellow : Color.white;
				}
				else
				{
					scoreText[i].gameObject.SetActive(true);
					scoreText[i].text = game.scoreboardList[0].GetProperScore(i).ToString("0");
					scoreText[i].color = game.scoreboardList[0].IsPerfectShot(i) ? Color.yellow : Color.white;
				}
			}
			else
			{
				scoreText[i].gameObject.SetActive(false);
			}
		}

		currentShotSelect.TabSelect(game.currentShotCount);

		// The format reads as: localized label, total in blue, then slash and the stage target
		// score.
		totalScoreText.text = string.Format("{0} <color=#2F51F4FF><size=32>{1}</size></color>/{2}"
			, Localization.Get("totalScore")
			, totalScore
			, game.currentSeasonStatic.GetTargetScore(DataClass.Instance.userData.GetRecentStageNum()));
	}
}
