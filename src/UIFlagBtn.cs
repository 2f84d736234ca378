/*
 * Keeps a flag sprite in step with the nationFlagCode setting, reloading it on enable and whenever
 * the "flagCode" setting changes.
 */
using DC;
using UnityEngine;

public class UIFlagBtn : MonoBehaviour {

	public SpriteRenderer flagSprite;

	private void OnSettingChange(string setting)
	{
		if(setting == "flagCode")
		{
			UpdateUI();
		}
	}

	private void OnEnable()
	{
		SettingData.Instance.OnSettingChange.OnAction += OnSettingChange;
		UpdateUI();
	}

	private void OnDisable()
	{
		SettingData.Instance.OnSettingChange.OnAction -= OnSettingChange;
	}

	//-- 화면 갱신
	private void UpdateUI()
	{
		var country = SettingData.Instance.nationFlagCode;
		// A code of "undefined" loads the tex-flag-trans sprite; any other code, such as "kr",
		// loads flag/tex-flag-kr.
		if(country == "undefined")
		{
			DCResourceAsync.LoadAsync<Sprite>(string.Format("{0}", "flag/tex-flag-trans"), LoadFlag, "flag");
		}
		else
		{
			DCResourceAsync.LoadAsync<Sprite>(string.Format("{0}", "flag/tex-flag-" + country), LoadFlag, "flag");
		}
	}

	private void LoadFlag(string path, UnityEngine.Object spr)
	{
		flagSprite.sprite = spr as Sprite;
	}
}
