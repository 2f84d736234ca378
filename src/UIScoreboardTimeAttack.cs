/*
 * Shows the running total in time-attack mode, refreshing on enable and on each score-change event
 * once the game has started.
 */
using UnityEngine;

public class UIScoreboardTimeAttack : MonoBehaviour {

	public TextMesh	totalScoreText;

	void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;
		DataClass.Instance.gameData.OnScoreDataChange.OnAction += UpdateTotalScore;
		UpdateTotalScore();
	}

	void OnDisable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;
		DataClass.Instance.gameData.OnScoreDataChange.OnAction -= UpdateTotalScore;
	}

	void UpdateTotalScore()
	{
		totalScoreText.text = DataClass.Instance.gameData.GetTotalScore().ToString();
	}
}
