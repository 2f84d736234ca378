/*
 * Shows the time attack score, a new-record mark when it beats the old total, and a reward of half
 * the score.
 */
using UnityEngine;

public class UITimeAttackResult : MonoBehaviour {
	public GameObject newMark;
	public TextMesh scoreText;
	public TextMesh rewardText;
	
	void OnEnable() {
		UpdateUI();
	}
	
	void UpdateUI() {
		var gd = DataClass.Instance.gameData;
		var ud = DataClass.Instance.userData;
		var totalScore = (int)gd.GetTotalScore();
		
		newMark.SetActive(totalScore > gd.oldStat.totalScore);
		
		scoreText.text = totalScore.ToString();
		// The half is truncated, so a score of 155 shows 77.
		rewardText.text = string.Format("{0}", (int)(0.5f * totalScore));
	}
}
