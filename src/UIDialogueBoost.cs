/*
 * A popup that raises one boost by a level, paid with currency or by watching a rewarded video.
 * Init must run before either button works, because it caches the boost name and current level and
 * shows the cost and effect for that level. GameControl.boostMenuIsPop stays set while the popup
 * is enabled, and isDone stops either button from completing a second time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIDialogueBoost : MonoBehaviour
{
	public DCTab effectNumTab;
	public TextMesh firstEffectText;
	public TextMesh prevEffectText;
	public TextMesh nextEffectText;
	public SpriteRenderer boostIconSprite;
	public Text effectDescText;
	public DCCostUI upgradeCost;
	public Button freeBtn;

	private string boostName;
	private int boostLevel;
	private Action<bool> _callBack;
	private bool isDone;

	void OnEnable () {
		GameControl.Instance.boostMenuIsPop = true;
		isDone = false;
		freeBtn.interactable = true;
	}

	void OnDisable() {
		GameControl.Instance.boostMenuIsPop = false;
	}

	public void Init (string boostName, Action<bool> callBack)
	{
		_callBack = callBack;
		this.boostName = boostName;
		BoostStatic bs = BoostStatic.dict[boostName];
		boostLevel = DataClass.Instance.gameData.GetBoostLevel(boostName);

		boostIconSprite.sprite = bs.boostIcon;
		effectDescText.text = Localization.Get(bs.boostDescString);
		upgradeCost.Cost = bs.boostCost[boostLevel];
		// At level 0 only one effect value is shown. Above that, the tab shows two values side by
		// side, e.g. level 2 shows boostValue[1] then boostValue[2].
		if (boostLevel == 0) {
			effectNumTab.TabSelect(0);
			firstEffectText.text = string.Format("+{0}<size=36>%</size>", bs.boostValue[boostLevel]);
		} else {
			effectNumTab.TabSelect(1);
			prevEffectText.text = string.Format("+{0}<size=32>%</size>", bs.boostValue[boostLevel-1]);
			nextEffectText.text = string.Format("+{0}<size=36>%</size>", bs.boostValue[boostLevel]);
		}
	}

	public void ButtonAct_Upgrade ()
	{
		if (isDone || string.IsNullOrEmpty(boostName)) {
			return;
		}
		BoostStatic bs = BoostStatic.dict[boostName];
		UserData ud = DataClass.Instance.userData;
		GameData gd = DataClass.Instance.gameData;

		// The amount charged is the cost indexed by the current level, the same one shown in Init.
		if (ud.ConsumeCost(bs.boostCost[boostLevel])) {
			DataClass.Instance.SaveUserData();
			isDone = true;
			gd.SetBoostLevel(boostName, boostLevel + 1);
			MenuProvider.Instance.DestroyMenu(transform);
			if (_callBack != null) {
				_callBack(true);
			}
			DCUtility.soundPopAtOrigin("buy");
		} else {
			// The popup closes before the not-enough dialog opens.
			MenuProvider.Instance.DestroyMenu(transform);
			NotEnoughCredit.PopNotEnoughDlg(bs.boostCost[boostLevel]);
		}
	}

	public void ButtonAct_AdRward ()
	{
		if (isDone || string.IsNullOrEmpty(boostName)) {
			return;
		}
		// Set before the video starts, so repeated taps cannot request another video.
		isDone = true;

		ADSController.ShowVideo(delegate (bool success) { 
			DataClass.Instance.gameData.isFullScreenAdsDisplayed = false;
			if (success) {
				var gd = DataClass.Instance.gameData;
				gd.SetBoostLevel(boostName, boostLevel + 1);
			}
			if (_callBack != null) {
				_callBack(success);
			}
			MenuProvider.Instance.DestroyMenu(transform);
		});
	}
}
