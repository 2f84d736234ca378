/*
 * Shows one ranking row by looking up a scoreboard entry by index. It sets the name, the
 * whole-number score, a player or rival background colour, and red score text when that entry's
 * shot count is negative.
 */
using UnityEngine;
using UnityEngine.UI;
using BelvodorEnum;

public class RankSlotUI : MonoBehaviour
{
	public TextMesh nameText;
	public TextMesh scoreText;
	public Color playerBgColor;
	public Color rivalBgColor;
	public SpriteRenderer slotBG;
	private int playerIndex;
	private bool isPlayerSlot = false;

	public void Init (int index, bool isPlayerSlot = false)
	{
		playerIndex = index;
		this.isPlayerSlot = isPlayerSlot;
		UpdateUI();
	}

	void UpdateUI ()
	{
		GameData gd = DataClass.Instance.gameData;
		nameText.text = gd.scoreboardList[playerIndex].playerName;
		scoreText.text = gd.scoreboardList[playerIndex].GetTotalScore().ToString("0");
		slotBG.color = (isPlayerSlot)? playerBgColor : rivalBgColor;
		scoreText.color = (gd.scoreboardList[playerIndex].shotCount < 0)? Color.red : Color.white;
	}
}
