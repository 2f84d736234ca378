/*
 * Fills the versus result screen from game data on each enable after start. It shows win or loss
 * by comparing the two scoreboard totals, along with the scores, both players' names, icons and
 * flags, and the total reward for the selected mode. It hides retry and recentres exit when the
 * player can no longer pay the current versus fee.
 */
using DC;
using UnityEngine;
using UnityEngine.UI;

public class UIVsResult : MonoBehaviour
{
	public TextMesh resultText;
	public TextMesh[] scoreText;
	[Header("<- 플레이어 정보 ->")]
	public TextMesh playerNameText;
	public SpriteRenderer playerIconImage;
	public SpriteRenderer playerFlagImage;
	[Header("<- 상대방 정보 ->")]
	public TextMesh vsNameText;
	public SpriteRenderer vsIconImage;
	public SpriteRenderer vsFlagImage;
	[Header("<- 승리자 탭 ->")]
	public DCTab winnerSelect;
	[Header("<- 승리보상 ->")]
	public SpriteRenderer matchRewardIcon;
	public TextMesh matchRewardCost;
	[Header("<- 총 획득상금 ->")]
	public TextMesh totalMatchReward;
	public Transform retryBtn;
	public Transform exitBtn;

	private Vector3 posRetryBtn;
	private Vector3 posExitBtn;

	private void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart) return;
		// Button positions are cached only while retry shows, before UpdateUI has moved the exit
		// button, so the midpoint and the way back use the original positions.
		if (this.retryBtn.gameObject.activeSelf)
		{
			posRetryBtn = this.retryBtn.localPosition;
			posExitBtn = this.exitBtn.localPosition;
		}
		UpdateUI();
	}

	private void UpdateUI()
	{
		var gData = DataClass.Instance.gameData;

		// Only a strictly higher total on scoreboard 0 is a win; a tie goes to the else branch,
		// with the failed sound and a reward of 0.
		if (gData.scoreboardList[0].GetTotalScore() > gData.scoreboardList[1].GetTotalScore())
		{
			DCUtility.soundPopAtOrigin("win2");
			resultText.text = Localization.Get("youWin");
			winnerSelect.TabSelect(0);
			// The reward icon is the bucks pile when the winner reward is paid in bucks, and the
			// coin pile for any other cost type.
			matchRewardIcon.sprite = SpriteProvider.GetSprite(DataClass.Instance.gameData.currentVsGameConst.winnerReward.type == DCCostType.Bucks? "bucks-pile" : "coin-pile");
			matchRewardCost.text = DataClass.Instance.gameData.currentVsGameConst.winnerReward.amount.ToString();

			// Only the winning side's tab keeps its scale animation running.
			winnerSelect.GetTabObject(0).GetComponent<LocalScaleAnim>().enabled = true;
			winnerSelect.GetTabObject(1).GetComponent<LocalScaleAnim>().enabled = false;
		}
		else
		{
			DCUtility.soundPopAtOrigin("failed");
			resultText.text = Localization.Get("youLose");
			winnerSelect.TabSelect(1);
			matchRewardIcon.sprite = null;
			matchRewardCost.text = "0";

			winnerSelect.GetTabObject(0).GetComponent<LocalScaleAnim>().enabled = false;
			winnerSelect.GetTabObject(1).GetComponent<LocalScaleAnim>().enabled = true;
		}

		// Each score text reads the scoreboard at the same index, rounded to a whole number by the
		// "0" format.
		for(var i = 0; i < scoreText.Length; i++)
		{
			scoreText[i].text = gData.scoreboardList[i].GetTotalScore().ToString("0");
		}

		var pName = DataClass.Instance.gameData.playerData.name;
		Debug.Log("pName:" + pName);
		playerNameText.text = string.IsNullOrEmpty(pName) ? "PLAYER" : pName;
		playerIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.playerData.avatarURL, "iconProfile");
		// Flags load at once from Resources, at flag/tex-flag- followed by the flag code, for
		// example flag/tex-flag-kr.
		playerFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/{0}", "tex-flag-" + SettingData.Instance.nationFlagCode));

		vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
		vsIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL, "iconProfile2");
		vsFlagImage.sprite = Resources.Load<Sprite>(string.Format("flag/{0}", "tex-flag-" + DataClass.Instance.gameData.vsPlayerData.flagCode));

		// Modes other than Rifle and Pistol leave the total reward text unchanged.
		switch(gData.selectedGameMode)
		{
			case DCGameMode.Rifle:
				totalMatchReward.text = DataClass.Instance.userData.rifleVSTotalReward.ToString();
				break;
			case DCGameMode.Pistol:
				totalMatchReward.text = DataClass.Instance.userData.pistolVSTotalReward.ToString();
				break;
		}

		// If the player can't pay another entry fee, retry is hidden and exit moves halfway
		// between the two button positions; otherwise both are shown where they were.
		if(DataClass.Instance.userData.IsExistCost(DataClass.Instance.gameData.currentVsGameConst.gameFee) == false)
		{
			retryBtn.gameObject.SetActive(false);

			// Exit moves to the midpoint of the cached positions: retry at x -100 and exit at x
			// 100 put it at x 0.
			exitBtn.localPosition = Vector3.Lerp(this.posRetryBtn, this.posExitBtn, 0.5f);
		}
		else
		{
			retryBtn.gameObject.SetActive(true);
			exitBtn.localPosition = posExitBtn;
		}
	}

	public void ButtonAct_leaderboard()
	{
		
	}

	public void ButtonAct_AdRward()
	{

	}

	public void BackEvent()
	{
		GameControl.Instance.currentFsm.SendEvent("EXIT_GAME");
	}
}
