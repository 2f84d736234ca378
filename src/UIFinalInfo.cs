/*
 * When enabled, fills the final-stage summary: the mode icon, the recent stage number plus one,
 * and reward costs. The rewards come from the current season's tables, at the row for the current
 * stage's hundreds block.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFinalInfo : MonoBehaviour
{
	public SpriteRenderer modeSpr;
	public TextMesh stageNumText;
	[Header("<- [0]-첫메달보상, [1]-일반보상 ->")]
	public DCTab[] bucksRewardTab;
	[Header("<- 첫메달보상 ->")]
	public DCCostUI[] bucksRewardCost;
	[Header("<- 일반보상 ->")]
	public DCCostUI[] rewardCost;

	void OnEnable ()
	{
		if (!StartFlag.isStart || DataClass.Instance == null) {
			return;
		}

		UpdateUI();
	}

	void UpdateUI ()
	{
		StageData sd = DataClass.Instance.gameData.currentStageData;
		UserData ud = DataClass.Instance.userData;
		SeasonStatic ss = DataClass.Instance.gameData.currentSeasonStatic;
		
		switch (DataClass.Instance.gameData.selectedGameMode) {
			case DCGameMode.Pistol:
				modeSpr.sprite = SpriteProvider.GetSprite("iconPistol-big");
				break;
			case DCGameMode.Rifle:
				modeSpr.sprite = SpriteProvider.GetSprite("iconRifle-big");
				break;
		}

		stageNumText.text = (ud.GetRecentStageNum() + 1).ToString();

		for (int i = 0; i < rewardCost.Length; i++) {
			// stageNum / 100 picks the reward row, so stages 0 to 99 use row 0 and stage 250 uses
			// row 2.
			rewardCost[i].Cost = ss.finalRankReward[sd.stageNum / 100].val[i];
		}

		for (int i = 0; i < bucksRewardCost.Length; i++)
		{
			bucksRewardCost[i].Cost = ss.firstMedalReward[sd.stageNum / 100].val[i];
		}

		for (int i = 0; i < bucksRewardTab.Length; i++)
		{
			// Every tab shows page 1 once the stage has a final rank above 0, and page 0
			// otherwise.
			bucksRewardTab[i].TabSelect(sd.finalRank > 0 ? 1 : 0);
		}
	}
}
