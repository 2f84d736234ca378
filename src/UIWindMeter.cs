/*
 * Shows the current wind as a spinning dial, an arrow, and a value in metres, and refreshes
 * whenever the wind changes or the player state changes. A zero wind hides the meter. When an
 * equipped wind-pierce option is present, the displayed value is reduced by it and shown in red.
 */
using UnityEngine;

public class UIWindMeter : MonoBehaviour
{

	public GameObject anchor;
	public SpinFixed panSpin;
	public DCTab arrowTab;
	public Vector3[] windTextPos;
	public TextMesh windText;

	void OnEnable()
	{
		DataClass.Instance.gameData.OnWindChange.OnAction += UpdateUI;
		DataClass.Instance.OnPlayerStateChangeInGame.OnAction += UpdateaUIByPlayer;

		UpdateUI(DataClass.Instance.gameData.Wind);
	}

	void OnDisable()
	{
		DataClass.Instance.gameData.OnWindChange.OnAction -= UpdateUI;
		DataClass.Instance.OnPlayerStateChangeInGame.OnAction -= UpdateaUIByPlayer;
	}

	void UpdateaUIByPlayer()
	{
		UpdateUI(DataClass.Instance.gameData.Wind);
	}

	void UpdateUI(float wind)
	{
		float windValueFromOption = DataClass.Instance.userData.GetEquippedItemOptionOf(ItemOption.OptionType.WindPierce);

		if (wind == 0f)
		{
			anchor.SetActive(false);
		}
		else
		{
			anchor.SetActive(true);
			// The spin rate scales with the wind, and positive wind turns the dial in the negative
			// z direction.
			panSpin.rotationsPerSecond = new Vector3(0f, 0f, -wind * 0.2f);
			panSpin.enabled = false;
			// The component is disabled and re-enabled so that Unity calls its OnEnable again
			// after the rate changes.
			panSpin.enabled = true;

			if (windValueFromOption == 0f)
			{
				windText.text = string.Format("{0:0.#}<size=18>m</size>", Mathf.Abs(wind));
			}
			else
			{
				float newWindValue = Mathf.Abs(wind);
				// The reduction stops at zero: a wind of -3.4 with a pierce of 1 displays 2.4, and
				// a pierce of 5 displays 0.
				newWindValue = Mathf.Max(0f, newWindValue - windValueFromOption);
				newWindValue = wind < 0f ? -newWindValue : newWindValue;
				windText.text = string.Format("<color=red>{0:0.#}<size=18>m</size></color>", Mathf.Abs(newWindValue));
			}

			// The sign of the raw wind picks the text position and arrow: positive wind uses index
			// 1, and negative wind uses index 0.
			windText.transform.localPosition = wind > 0f ? windTextPos[1] : windTextPos[0];
			arrowTab.TabSelect(wind > 0f ? 1 : 0);
		}
	}
}
