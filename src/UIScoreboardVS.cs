/*
 * Shows a two-player versus scoreboard: names, avatars, flags, totals, and each player's shot
 * scores. shotCountText uses a fixed layout. Indices 0 to 11 hold six regular shots per player,
 * and indices 12 to 15 hold two shoot-off shots per player. The shoot-off flag only chooses which
 * block UpdateUI fills. Changing it restyles the mode marks but does not redraw the scores until
 * the next final-score event.
 */
using UnityEngine;

public class UIScoreboardVS : MonoBehaviour {

	public TextMesh[] shotCountText;

	public TextMesh playerNameText;
	public SpriteRenderer playerIconImage;
	public SpriteRenderer playerFlagImage;
	public TextMesh vsNameText;
	public SpriteRenderer vsIconImage;
	public SpriteRenderer vsFlagImage;

	public TextMesh[] scoreText;
	public DCTab[] shootOffModeMark;

	bool isShootOffMode;

	void OnEnable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;

		// The shoot-off flag is reset before subscribing, so each enable starts in regular mode.
		isShootOffMode = false;

		DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;

		DataClass.Instance.gameData.OnShootOffModeChange.OnAction += UpdateModeUI;

		// Both players are drawn and then ResetAllShotCount hides every shot text. After enable,
		// only the totals show until the next final-score event.
		for (int i = 0; i < 2; ++i)
			UpdateUI(i);

		var fn = DataClass.Instance.gameData.playerData.name;
		Debug.Log("pName:"+fn);
		// An empty or null player name falls back to PLAYER. The opponent's name is used as given.
		playerNameText.text = string.IsNullOrEmpty(fn) ? "PLAYER" : fn;
		playerIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.playerData.avatarURL, "iconProfile");
		playerFlagImage.sprite = Resources.Load<Sprite> (string.Format("flag/tex-flag-{0}", SettingData.Instance.nationFlagCode));
		vsNameText.text = DataClass.Instance.gameData.vsPlayerData.name;
		vsIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL, "iconProfile2");
		vsFlagImage.sprite = Resources.Load<Sprite> (string.Format("flag/tex-flag-{0}", DataClass.Instance.gameData.vsPlayerData.flagCode));

		UpdateModeUI(false);
		ResetAllShotCount();
	}

	void OnDisable()
	{
		if (DataClass.Instance == null || !StartFlag.isStart)
			return;

		DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;
		DataClass.Instance.gameData.OnShootOffModeChange.OnAction -= UpdateModeUI;

	}

	void ResetAllShotCount()
	{
		for (int i = 0; i < shotCountText.Length; ++i)
		{
			shotCountText[i].gameObject.SetActive(false);
		}
	}

	void UpdateModeUI(bool isShootOffMode)
	{
		for (int i = 0; i < shootOffModeMark.Length; ++i)
			shootOffModeMark[i].TabSelect(isShootOffMode ? 1 : 0);

		this.isShootOffMode = isShootOffMode;
	}

	void UpdateUI(int playerIndex)
	{
		var game = DataClass.Instance.gameData;

		var result = game.scoreboardList[playerIndex];

		scoreText[playerIndex].text = result.GetTotalScore().ToString();
		// A negative shotCount turns the total red.
		scoreText[playerIndex].color = result.shotCount >= 0 ? Color.white : Color.red;

		if (isShootOffMode)
		{
			// In shoot-off mode the regular block is hidden and only the taken shoot-off shots
			// appear. Player 1's two shots use indices 12 + 0 + 2 = 14 and 15.
			for (int i = 0; i < 6; ++i)
			{
				shotCountText[i + playerIndex * 6].gameObject.SetActive(false);
			}

			int shotCountIndex = 0;
			for (int i = 0; i < 2; ++i)
			{
				shotCountIndex = 12 + i + playerIndex * 2;
				if (i < result.shotCount)
				{
					shotCountText[shotCountIndex].gameObject.SetActive(true);
					shotCountText[shotCountIndex].color = result.IsPerfectShot(i) ? Color.yellow : Color.white;
					shotCountText[shotCountIndex].text = result.GetProperScore(i).ToString();
				}
				else
				{
					shotCountText[shotCountIndex].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			for (int i = 0; i < 2; ++i)
			{
				// The regular-mode branch does the reverse: it hides the shoot-off block first.
				// Player 1's six shots then use indices 6 to 11.
				shotCountText[12 + i + playerIndex * 2].gameObject.SetActive(false);
			}

			int shotCountIndex = 0;
			for (int i = 0; i < 6; ++i)
			{
				shotCountIndex = i + playerIndex * 6;
				if (i < result.shotCount)
				{
					shotCountText[shotCountIndex].gameObject.SetActive(true);
					shotCountText[shotCountIndex].color = result.IsPerfectShot(i) ? Color.yellow : Color.white;
					shotCountText[shotCountIndex].text = result.GetProperScore(i).ToString();
				}
				else
				{
					shotCountText[shotCountIndex].gameObject.SetActive(false);
				}
			}
		}

	}
}
