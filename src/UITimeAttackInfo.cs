/*
 * Shows the selected time attack's one-based stage number, the best score for the selected mode
 * and that mode's icon whenever the object is enabled.
 */
using UnityEngine;

public class UITimeAttackInfo : MonoBehaviour {
	public SpriteRenderer typeSprite;
	public TextMesh stageText;
	public TextMesh bestScoreText;
	
	void OnEnable() {
		UpateUI();
	}

	void UpateUI() {
		var gd = DataClass.Instance.gameData;
		var taConst = gd.currentTimeAttackConst;
		// The displayed number comes from the index looked up by id plus one.
		int taStageNum = TimeAttackConst.GetIndex(taConst.id);
		int bestScore = DataClass.Instance.userData.timeAttackData.GetBestScore(gd.selectedGameMode, taConst.id);
		
		stageText.text = (taStageNum + 1).ToString();
		bestScoreText.text = bestScore.ToString();
		// Every mode other than Rifle gets the pistol icon.
		typeSprite.sprite = SpriteProvider.GetSprite(gd.selectedGameMode == DCGameMode.Rifle ? "iconRifle-big" : "iconPistol-big");
	}

}
