/*
 * Runs a countdown timer that shows whole seconds and a fill bar that shrinks and changes colour.
 * OnEnable resets the display to the full time, but counting only begins when PlayTime records a
 * start time. While it runs, Update derives the remaining time from Time.time, and at zero it
 * sends TIMEOUT... correction: TIMEOVER to the current game state machine.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BonusTimeUI : MonoBehaviour {

	public TextMesh timeText;
	public Image	bgImage;
	public Color	normalColor;
	public Color	warnColor;

	float fullTime	= 30f;
	int	soundTime	= 5;
	float oldTime;
	float startTime;

	bool isPlayTime;

	void OnEnable()
	{
		if (DataClass.Instance.gameData.gameType == GameData.GameType.timeAttack)
		{
			fullTime = DataClass.Instance.gameData.currentTimeAttackConst.fullTime;
		}
		else
		{
			fullTime = 30f;
		}
		isPlayTime = false;
		timeText.text = string.Format("{0}", (int)fullTime);
		bgImage.fillAmount = 1f;
		bgImage.color = normalColor;
	}

	void Update()
	{
		if (isPlayTime)
		{
			// Clamped so the display never goes below zero: with fullTime 30 and 31 seconds
			// elapsed, curTime is 0.
			float curTime = Mathf.Clamp(fullTime - (Time.time - startTime), 0f, fullTime);
			timeText.text = string.Format("{0}", (int)curTime);
			bgImage.color = curTime > 5f ? normalColor : warnColor;
			bgImage.fillAmount = curTime / fullTime;

			// soundTime starts at 5 on each PlayTime and drops by one each time the remaining time
			// falls past it.
			if (oldTime > soundTime && curTime <= soundTime)
			{
				--soundTime;
			}
			oldTime = curTime;

			if (curTime <= 0f)
			{
				// The timeout event is sent only in these aiming or waiting states. Otherwise
				// isPlayTime stays true and the check repeats every frame.
				if (GameControl.Instance.currentFsm.ActiveStateName.Equals("bonusAim")
					|| GameControl.Instance.currentFsm.ActiveStateName.Equals("aim1")
					|| GameControl.Instance.currentFsm.ActiveStateName.Equals("aim2")
					|| GameControl.Instance.currentFsm.ActiveStateName.Equals("waitForDrag")
					|| GameControl.Instance.currentFsm.ActiveStateName.Equals("waitForTouch"))
				{
					GameControl.Instance.currentFsm.SendEvent("TIMEOVER");
					isPlayTime = false;
				}
			}
		}
	}

	public void PlayTime()
	{
		soundTime		= 5;
		startTime		= Time.time;
		isPlayTime		= true;
	}
}
