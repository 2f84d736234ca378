/*
 * A shop panel with two currencies: bucks bought through a store payment request, and coins bought
 * with bucks. UpdateUI syncs both tab controls to the static _currentTab, which persists across
 * enables and instances, and fills bucks prices from PurchaseHandler while tab 0 is shown.
 * Successful purchases credit the user, save, show a toast and, when a CreditCollectPos exists,
 * fly a particle icon from the pressed slot to the currency counter.
 */
using UnityEngine;
using HighlightingSystem;
using BelvodorEnum;

public class UICreditShop : MonoBehaviour
{
	public static UICreditShop Instance;
	public Transform[] bucksSlot;
	public Transform[] coinSlot;
	public GameObject popPtc;
	public Sprite bucksSpr;
	public Sprite coinSpr;
	public TextMesh[] busksCost;
	public DCTab btnTab;
	public DCTab contentsTab;
	private int addNum = 100;
	public static int _currentTab = 0;
	public GameObject creditAnchor;
	private float multi = 1f;

	void Awake () {
		Instance = this;
	}

	void OnEnable () {
		if (!StartFlag.isStart) {
			return;
		}

		UpdateUI();
		if (creditAnchor != null) {
			creditAnchor.SetActive(DataClass.Instance.gameData.gameFlag > 0);
		}
	}

	public void Refresh () {
		UpdateUI();
	}

	void UpdateUI () {
		if (btnTab != null) {
			btnTab.TabSelect(_currentTab);
		}
		if (contentsTab != null) {
			contentsTab.TabSelect(_currentTab);
		}
		if (_currentTab == 0) {
			for (int i = 0; i < busksCost.Length; i++)
			{
				busksCost[i].text = PurchaseHandler.Instance.price[i];
			}
		}
	}

	public void ButtonAct_TabSelect (int num) {
		_currentTab = num;
		UpdateUI();
	}

	public void ButtonAct_GetBucks (int num) {
		// The callback runs once the payment request reports back; nothing is granted when success
		// is false.
		RalvarenRestManager.Instance.RequestGooglePayLoad(num, success =>
		{
			Debug.Log(num + " => " + success);

			if (success)
			{
				// Maps the product slot to its bucks amount and the pop effect multiplier, e.g.
				// slot 2 grants 1400 bucks at multiplier 1. Any other num keeps the current field
				// values.
				switch(num) {
					case 0:
						addNum = 250;
						multi = 0.5f;
						break;
					case 1:
						addNum = 650;
						multi = 0.75f;
						break;
					case 2:
						addNum = 1400;
						multi = 1f;
						break;
					case 3:
						addNum = 3200;
						multi = 1.25f;
						break;
					case 4:
						addNum = 8500;
						multi = 1.5f;
						break;
					case 5:
						addNum = 20000;
						multi = 1.75f;
						break;
				}
				DataClass.Instance.userData.AddCost(DCCostType.Bucks, addNum);

				// Records an in-app purchase flag alongside the new balance in the same save.
				DataClass.Instance.userData.SetFlag("InApp", 1);
				DataClass.Instance.SaveUserData();

				if (CreditCollectPos.Instance != null) {
					Transform popIcon = Instantiate(popPtc).transform;
					popIcon.SetParent(UIAnchor.GetUIAnchor("UIAnchor").transform);
					popIcon.localScale = Vector3.one;
					popIcon.position = bucksSlot[num].position;

					popIcon.GetComponent<CreditPopToTarget>().Init(CreditCollectPos.Instance.bucksIcon, bucksSpr, multi);
				}

				ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1:N0}", Localization.Get("bucks"), addNum), string.Empty);

				AdmobHandler.Instance.HideBanner();
			}
		});
	}

	public void ButtonAct_GetCoins (int num) {
		int coinAmount = 100;
		int bucksNeed = 10;
		float coinMulti = 1f;

		// Every tier costs one buck per 100 coins, e.g. tier 3 spends 1000 bucks for 100000 coins;
		// an unknown num keeps the defaults of 100 coins for 10 bucks.
		switch(num) {
			case 0:
				coinAmount = 100;
				bucksNeed = 1;
				coinMulti = 0.5f;
				break;
			case 1:
				coinAmount = 1000;
				bucksNeed = 10;
				coinMulti = 0.75f;
				break;
			case 2:
				coinAmount = 10000;
				bucksNeed = 100;
				coinMulti = 1f;
				break;
			case 3:
				coinAmount = 100000;
				bucksNeed = 1000;
				coinMulti = 1.25f;
				break;
		}

		// On failure the not-enough-bucks dialog opens and no coins are added.
		if (DataClass.Instance.userData.ConsumeCost(new DCCost(DCCostType.Bucks, bucksNeed))) {
			DataClass.Instance.userData.AddCost(DCCostType.Coin, coinAmount);
			DataClass.Instance.SaveUserData();
			ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1:N0}", Localization.Get("coin"), coinAmount), string.Empty);
			if (CreditCollectPos.Instance != null) {
				Transform popIcon = Instantiate(popPtc).transform;
				popIcon.SetParent(UIAnchor.GetUIAnchor("UIAnchor").transform);
				popIcon.localScale = Vector3.one;
				popIcon.position = coinSlot[num].position;

				popIcon.GetComponent<CreditPopToTarget>().Init(CreditCollectPos.Instance.coinIcon, coinSpr, coinMulti);
			}
		} else {
			NotEnoughCredit.PopNotEnoughDlg(DCCostType.Bucks);
		}
	}
}
