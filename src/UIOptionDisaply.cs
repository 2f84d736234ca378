/*
 * Lists the item-option bonuses currently in effect and packs the visible slots together. Awake
 * stores each slot's original local position. Each refresh then hides any slot whose total is zero
 * and moves the remaining slots, in order, into the first stored positions. It refreshes on enable
 * and again whenever the in-game player-state event fires while enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIOptionDisaply : MonoBehaviour {

	/// <summary>
	/// A slot's total is its equipped item option plus, for the two boost-linked option types, the
	/// matching boost value.
	/// </summary>
	[Serializable]
	public struct OptionSlot
	{
		public ItemOption.OptionType optionType;
		public Transform slotTrans;
		public TextMesh effectText;
		public bool	isPercent;

		/// <summary>
		///		return false : It is zero.
		/// </summary>
		public bool UpdateUI()
		{
			// 옵션

			var user = DataClass.Instance.userData;
			var game = DataClass.Instance.gameData;
			float valueFromOption =  user.GetEquippedItemOptionOf(optionType, game.selectedGameMode);

			// 부스트
			if (optionType == (game.selectedGameMode == DCGameMode.Rifle ? ItemOption.OptionType.Distance : ItemOption.OptionType.Precision))
			{
				// Boost level L reads boostValue[L - 1], and level 0 adds nothing. A percent slot
				// divides the value by 100: a value of 10 adds 0.1, which is displayed as +10%.
				int value = game.GetBoostLevel("zoom") > 0 ? BoostStatic.dict["zoom"].boostValue[game.GetBoostLevel("zoom") - 1] : 0;
				valueFromOption += isPercent ? value / 100f : value;
			}
			else if (optionType == (game.selectedGameMode == DCGameMode.Rifle ? ItemOption.OptionType.WindShieldDis : ItemOption.OptionType.WindShieldPre))
			{
				int value = game.GetBoostLevel("slow") > 0 ? BoostStatic.dict["slow"].boostValue[game.GetBoostLevel("slow") - 1] : 0;
				valueFromOption += isPercent ? value / 100f : value;
			}

			if (valueFromOption > 0f)
			{
				slotTrans.gameObject.SetActive(true);
				if (optionType == ItemOption.OptionType.WindPierce)
				{
					// WindPierce is shown as a reduction in metres rather than as a bonus.
					effectText.text = string.Format("-{0:G7}m", valueFromOption);
				}
				else if (isPercent)
				{
					effectText.text = string.Format("+{0:G7}%", valueFromOption * 100f);
				}
				else
				{
					effectText.text = string.Format("+{0:G7}", valueFromOption);
				}

				return true;
			}
			else
			{
				slotTrans.gameObject.SetActive(false);
				return false;
			}
		}
	}

	List<Vector3> posList;

	public OptionSlot[] optionSlot;

	void Awake()
	{
		// Positions are captured once, before any slot is moved, so packing always starts from the
		// layout as authored.
		posList = new List<Vector3>();

		for (int i = 0; i < optionSlot.Length; ++i)
		{
			posList.Add(optionSlot[i].slotTrans.localPosition);
		}
	}

	void OnEnable()
	{
		UpdateUI();
		DataClass.Instance.OnPlayerStateChangeInGame.OnAction += UpdateUI;
	}

	void OnDisable()
	{
		DataClass.Instance.OnPlayerStateChangeInGame.OnAction -= UpdateUI;
	}

	void UpdateUI()
	{
		int newListCount = 0;
		for (int i = 0; i < optionSlot.Length; ++i)
		{
			if (optionSlot[i].UpdateUI())
			{
				// newListCount counts only the visible slots. For example, if slots 0 and 2 are
				// visible, slot 2 takes slot 1's position.
				optionSlot[i].slotTrans.localPosition = posList[newListCount];
				++newListCount;
			}
		}
	}
}
