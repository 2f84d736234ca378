/*
 * Two one-time package offers. Prices come from PurchaseHandler slots 6 and 7, and each button
 * stays enabled only while its package flag is 0 or below. A purchase goes through the store
 * payment request; on success the contents are granted, the flags set and data saved, and both
 * this panel and the UIShop on the same object are refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPackageShop : MonoBehaviour
{
	public Button btnPackage1;
	public Button btnPackage2;
	public TextMesh package1NameText;
	public TextMesh package2NameText;
	public TextMesh package1Text;
	public TextMesh package2Text;
	public TextMesh packageCost1Text;
	public TextMesh packageCost2Text;

	void OnEnable () {
		UpdateUI();
	}

	/// <summary>
	/// Redraws the composed texts so their localized words follow a language change.
	/// </summary>
	void OnLocalize () {
		UpdateUI();
	}

	void UpdateUI()
	{
		UserData ud = DataClass.Instance.userData;
		package1NameText.text = string.Format("{0} 1", Localization.Get("package").ToUpper());
		package2NameText.text = string.Format("{0} 2", Localization.Get("package").ToUpper());
		// These amounts are literal text and must be kept in step with the grants in
		// ButtonAct_BuyItem.
		package1Text.text = string.Format("1,000 {0}\n\t+100,000 {1}\n\t\t{2} x10", Localization.Get("bucks"), Localization.Get("coin"), Localization.Get("bullet04"));
		package2Text.text = string.Format("3,000 {0}\n\t+200,000 {1}\n\t\t{2} x10", Localization.Get("bucks"), Localization.Get("coin"), Localization.Get("bullet05"));
		
		packageCost1Text.text = PurchaseHandler.Instance.price[6];
		packageCost2Text.text = PurchaseHandler.Instance.price[7];

		btnPackage1.interactable = (ud.GetFlag("package1") <= 0);
		btnPackage2.interactable = (ud.GetFlag("package2") <= 0);
	}

	public void ButtonAct_BuyItem (int num)
	{
		UserData ud = DataClass.Instance.userData;
		
		RalvarenRestManager.Instance.RequestGooglePayLoad(num, success =>
		{
			Debug.Log(num + " => " + success);

			if (success)
			{
				// num serves as both the price slot and the package id; any other id still
				// refreshes the UI but grants nothing.
				switch (num)
				{
					case 6: // 패키지 1
						ud.SetFlag("package1", 1);
						ud.Coin += 100000;
						ud.Bucks += 1000;
						ud.bulletPurchaseCount[(int)DCBulletType.bullet04] += 10;
						ud.SetFlag("InApp", 1);
						DataClass.Instance.SaveUserData();
						ToasterMessage.Instance.SetSimpleMessage(string.Format(Localization.Get("itemBuy"), Localization.Get("package").ToUpper()+"1"), string.Empty);
						AdmobHandler.Instance.HideBanner();
						break;
					case 7: // 패키지 2
						ud.SetFlag("package2", 1);
						ud.Coin += 200000;
						ud.Bucks += 3000;
						ud.bulletPurchaseCount[(int)DCBulletType.bullet05] += 10;
						ud.SetFlag("InApp", 1);
						DataClass.Instance.SaveUserData();
						ToasterMessage.Instance.SetSimpleMessage(string.Format(Localization.Get("itemBuy"), Localization.Get("package").ToUpper() + "2"), string.Empty);
						AdmobHandler.Instance.HideBanner();
						break;
				}

				UpdateUI();
				GetComponent<UIShop>().Refresh();
			}
		});
	}
}
