/*
 * Fills the stage info panel from the current game data whenever it is enabled: the stage number,
 * the target score and the mode icon.
 */
using UnityEngine;

public class UIStageInfo : MonoBehaviour {

    public SpriteRenderer typeSprite;
    public TextMesh stageText;
    public TextMesh targetScoreText;

    void OnEnable()
    {
        this.UpateUI();
    }

    void UpateUI()
    {
        GameData gData = DataClass.Instance.gameData;
        StageData sData = gData.currentStageData;

        // stageNum is zero-based, so one is added for display; the target score is looked up with
        // the raw zero-based number.
        this.stageText.text = (sData.stageNum + 1).ToString();
        this.targetScoreText.text = (gData.currentSeasonStatic.GetTargetScore(sData.stageNum)).ToString();
        // Rifle mode gets the rifle icon and every other mode the pistol icon.
        this.typeSprite.sprite = SpriteProvider.GetSprite(gData.selectedGameMode == DCGameMode.Rifle ? "iconRifle-big" : "iconPistol-big");
    }
}
