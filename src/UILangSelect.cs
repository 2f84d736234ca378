/*
 * A language picker that compares each entry's id with the saved language code, drawing the match
 * opaque and the rest at 10% alpha. Selecting a language updates the setting and the active
 * localization at once, while saving waits until the panel is disabled.
 */
using UnityEngine;
using System;

public class UILangSelect : MonoBehaviour
{
	public LanEntity[] lanEntity;

	[Serializable]
	public class LanEntity
	{
		public string id;
		public SpriteRenderer bgImage;
	}

	void OnEnable () {
		UpdateUI();
	}

	void UpdateUI () {
		for (int i = 0; i < lanEntity.Length; i++) {
			if (lanEntity[i].id == SettingData.Instance.language) {
				lanEntity[i].bgImage.color = Color.white;
			} else {
				lanEntity[i].bgImage.color = new Color(1f, 1f, 1f, 0.1f);
			}
		}
	}

	public void ButtonAct_Select (string code) {
		SettingData.Instance.language = code;
		Localization.language = SettingData.Instance.language;
		UpdateUI();
	}

	void OnDisable () {
		if (SettingData.Instance == null) { return; }
		SettingData.Instance.SaveSetting();
	}
}
