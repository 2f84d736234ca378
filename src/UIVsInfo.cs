/*
 * On enable, fills in the reward amount and both players' names and icons from game data. Three
 * seconds later it marks the versus match ready and sends START to the current state machine.
 */
using System.Collections;
using DC;
using UnityEngine;

public class UIVsInfo : MonoBehaviour
{
	public TextMesh rewardText;
	public TextMesh playerNameText;
	public SpriteRenderer playerIconImage;
	public TextMesh vsNameText;
	public SpriteRenderer vsIconImage;

	private bool isReady;
	private float isReadyTime;

	private void OnEnable()
	{
		UpdateUI();

		StartCoroutine(WaitReady());
	}

	private void UpdateUI()
	{
		rewardText.text = DataClass.Instance.gameData.currentVsGameConst.winnerReward.amount.ToString();
		playerIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.playerData.avatarURL, "iconProfile");

		var pName = DataClass.Instance.gameData.playerData.name;
		Debug.Log("pName:" + pName);
		// A missing player name shows as "PLAYER"; the opponent's name is shown as stored.
		playerNameText.text = string.IsNullOrEmpty(pName) ? "PLAYER" : pName;

		vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
		vsIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL, "iconProfile2");
	}

	private IEnumerator WaitReady()
	{
		// WaitForSeconds uses scaled time, so the delay follows Time.timeScale; deactivating the
		// object stops the coroutine.
		yield return new WaitForSeconds(3f);
		isReady = true;
		DataClass.Instance.gameData.isVSReady = true;
		isReadyTime = 0f;
		GameControl.Instance.currentFsm.SendEvent("START");
	}
}
