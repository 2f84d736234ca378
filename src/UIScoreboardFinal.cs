/*
 * Shows every player's final total and two shot indicators per player, and refreshes a player's
 * row whenever the final-score event fires for that index. On enable it fills rows 0 to 5 and the
 * name texts from the scoreboard list, so that list needs at least six entries.
 */
using UnityEngine;

public class UIScoreboardFinal : MonoBehaviour {

	public SpriteRenderer[] shotCountSpr;
	public TextMesh[] nameText;
	public TextMesh[] scoreText;

	void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;

		DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;

		for (int i = 0; i < 6; ++i)
			UpdateUI(i);

		for (int i = 0; i < nameText.Length; ++i)
		{
			nameText[i].text = DataClass.Instance.gameData.scoreboardList[i].playerName;
		}
	}

	void OnDisable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;

		DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;
	}

	private void ResetAllShotCount()
	{
		for (int i = 0; i < shotCountSpr.Length; ++i)
		{
			// Uses the same grey that UpdateUI gives to shots not yet taken.
			shotCountSpr[i].color = new Color(0.45f, 0.45f, 0.45f);
		}
	}

	void UpdateUI(int playerIndex)
	{
		var game = DataClass.Instance.gameData;

		var result = game.scoreboardList[playerIndex];
		
		scoreText[playerIndex].text = result.GetTotalScore().ToString("0");
		// A negative shotCount turns the total red.
		scoreText[playerIndex].color = result.shotCount >= 0 ? Color.white : Color.red;

		for (int i = 0; i < 2; ++i)
		{
			if (i < result.shotCount)
			{
				// Each player owns two sprites: player 3's second shot uses index 1 + 3 * 2 = 7. A
				// taken shot is yellow if perfect, otherwise white.
				shotCountSpr[i + playerIndex * 2].color = result.IsPerfectShot(i) ? Color.yellow : Color.white;
			}
			else
			{
				shotCountSpr[i + playerIndex * 2].color = new Color(0.45f, 0.45f, 0.45f);
			}
		}
	}
}
