/*
 * Checks the credit shop. Bucks bought through the store are granted only when the purchase is
 * approved and the server is reachable, and such a buy sets the InApp flag and ends the banner,
 * even after a restart. Bucks buy coins until too few are left, and then a dialog offers the shop.
 */
using GameServer;
using UnityEngine.Purchasing;
using Xunit;

public class CreditShopTests : GameTest
{
	[Fact]
	public void BucksBoughtThroughTheStoreAreGrantedAndEndTheBanner()
	{
		Do("press fsmMain SendEvent CREDIT_SHOP");
		Assert.Contains("MenuCreditShop/title: CREDIT SHOP", Screen());
		UnityPurchasing.ApprovePurchases = true;
		Do("press MenuCreditShop ButtonAct_GetBucks 2");
		// Pack 2 adds 1,400 to the starting 100 bucks, and the InApp flag becomes 1.
		Assert.Equal(1500, User.Bucks);
		Assert.Equal(1, User.GetFlag("InApp"));
		Assert.Contains("msgText: Bucks + 1,400", Screen());
		Assert.Contains("AdMob: banner hidden", Log.ToString());
		int before = Log.ToString().Length;
		Start();
		Assert.Equal(1500, User.Bucks);
		Assert.DoesNotContain("AdMob: banner shown", Log.ToString().Substring(before));
	}

	[Fact]
	public void AnUnpaidOrUnverifiedPurchaseGrantsNothing()
	{
		Do("press fsmMain SendEvent CREDIT_SHOP", "press MenuCreditShop ButtonAct_GetBucks 0");
		Assert.Contains("Store: purchase declined", Log.ToString());
		UnityPurchasing.ApprovePurchases = true;
		// With the purchase approved but the server offline, bucks stay 100, InApp stays -1, and
		// no message or banner change follows.
		RestServer.Offline = true;
		Do("press MenuCreditShop ButtonAct_GetBucks 0");
		Assert.Equal(100, User.Bucks);
		Assert.Equal(-1, User.GetFlag("InApp"));
		Assert.DoesNotContain("msgText", Screen());
		Assert.DoesNotContain("AdMob: banner hidden", Log.ToString());
	}

	[Fact]
	public void BucksAreExchangedForCoinsWhileTheyLast()
	{
		Do("press fsmMain SendEvent CREDIT_SHOP", "press MenuCreditShop ButtonAct_TabSelect 1");
		UICreditShop cs = Menu<UICreditShop>("MenuCreditShop");
		Assert.True(cs.contentsTab.tabs[1].activeSelf);
		Assert.False(cs.contentsTab.tabs[0].activeSelf);
		Do("press MenuCreditShop ButtonAct_GetCoins 1");
		// Pack 1 trades 10 bucks for 1,000 coins (100 to 90, 3000 to 4000); reopening keeps the
		// coin tab, and pack 3 costs more than the 90 bucks left.
		Assert.Equal(90, User.Bucks);
		Assert.Equal(4000, User.Coin);
		Assert.Contains("msgText: Coin + 1,000", Screen());
		Do("back", "press fsmMain SendEvent CREDIT_SHOP");
		Assert.True(Menu<UICreditShop>("MenuCreditShop").contentsTab.tabs[1].activeSelf);
		Do("press MenuCreditShop ButtonAct_GetCoins 3");
		Assert.Equal(90, User.Bucks);
		Assert.Equal(4000, User.Coin);
		Assert.Contains("contentsText: Not enough bucks. Go to the shop?", Screen());
		// Outside a game, in the shop's own credit shop, the shop turns to its credit tab.
		Do("press MenuDialogue ButtonActSelect 1", "back", "press fsmMain SendEvent SHOP", "press creditShop ButtonAct_GetCoins 3");
		Assert.Equal(4000, User.Coin);
		Do("press MenuDialogue ButtonActSelect 0");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(7, UIShop._currentTab);
	}
}
