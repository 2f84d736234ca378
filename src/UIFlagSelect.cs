/*
 * A flag picker that initialises every slot with its index, scrolls to the saved flag and receives
 * SelectFlag for slot presses. The choice is saved when the panel is disabled.
 */
using UnityEngine;
using BelvodorEnum;
using System;

public class UIFlagSelect : MonoBehaviour
{
	public FlagSelectSlot[] flagSelect;
	public Transform scrollAnchor;
	private int oldSelectNum;

	void OnEnable () {
		if (!StartFlag.isStart) {
			return;
		}

		oldSelectNum = (int)Enum.Parse(typeof(FlagCodeEnum), SettingData.Instance.nationFlagCode);
		// Three flags per row at 78 units each, clamped to the scroll range; flag 30 gives 780.
		float yPos = Mathf.Clamp(oldSelectNum / 3 * 78f, 318f, 2180f);
		scrollAnchor.localPosition = new Vector3(0f, yPos, 0f);
		UpdateUI();
	}

	void OnDisable()
	{
		SettingData.Instance.SaveSetting();
	}

	void UpdateUI () {
		for (int i = 0; i < flagSelect.Length; i++) {
			flagSelect[i].Init(gameObject, i);
		}
	}

	void SelectFlag (int selectNum) {
		if (selectNum != oldSelectNum) {
			SettingData.Instance.nationFlagCode = ((FlagCodeEnum)selectNum).ToString();
			flagSelect[oldSelectNum].UpdateUI();
			flagSelect[selectNum].UpdateUI();
			oldSelectNum = selectNum;
		
			SettingData.Instance.OnSettingChange.doAction("flagCode");
		}
	}
}
