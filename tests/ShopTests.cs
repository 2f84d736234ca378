/*
 * Drives the shop through button presses and checks the on-screen text, the buy button's state and
 * the user data. ButtonState reports which child of the buy button's tab group is active, and the
 * tests use that index to tell apart the button's looks before a purchase, after buying, after
 * equipping and for a locked item. The cases are buying and equipping, declining, not enough
 * funds, repeat ammo purchases, paging by buttons and by swipe, shortcuts into the shop, and
 * packages bought or restored through the store, where UnityPurchasing.ApprovePurchases decides
 * whether a purchase goes through. Start() boots again, so any assertion after it reads what was
 * saved.
 */
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameTest
{
	static UIShop Shop => Menu<UIShop>("MenuShop");

	static int ButtonState()
	{
		// FindIndex returns the first active tab's index, or -1 if none is active; the tests see 0
		// for a buyable item, 1 for an owned item, 2 for the equipped one and 3 for a locked one.
		return System.Array.FindIndex(Shop.btnTab.tabs, t => t.activeSelf);
	}

	[Fact]
	public void BuyingAnItemChargesItAndOwnsAndEquipsIt()
	{
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 0");
		Assert.Contains("itemNameText: Hunting Rifle", Screen());
		Assert.Contains("costUI/amountText: 500", Screen());
		Assert.Equal(0, ButtonState());
		Do("press MenuShop ButtonAct_PurchaseItem");
		Assert.Contains("MenuDialogue(Clone)/contentsText: Do you want to buy this item?", Screen());
		Do("press MenuDialogue ButtonActSelect 0", "wait 1");
		// 3000 coins minus the 500 shown as the rifle's price leaves 2500.
		Assert.Contains("coinText/text: 2500", Screen());
		Assert.Contains("MsgBuyItem(Clone)/msgText: You got Hunting Rifle!", Screen());
		Assert.Equal(2, ButtonState());
		Start();
		Assert.Equal(2500, User.Coin);
		Assert.Contains("rifle01", User.purchasedItemList);
		Assert.Contains("rifle01", User.equippedItemList);
	}

	[Fact]
	public void DeclinedUnaffordableAndLockedItemsAreNotBought()
	{
		// Answer 1 in the purchase dialogue declines, so the coins stay at 3000, nothing is owned
		// and the dialogue closes.
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 1", "press MenuShop ButtonAct_PurchaseItem", "press MenuDialogue ButtonActSelect 1");
		Assert.Equal(3000, User.Coin);
		Assert.Empty(User.purchasedItemList);
		Assert.False(Shown("MenuDialogue"));
		// pistol02 costs 150 bucks; the player has 100.
		Do("press MenuShop ButtonAct_Next", "press MenuShop ButtonAct_PurchaseItem", "press MenuDialogue ButtonActSelect 0");
		Assert.Equal(100, User.Bucks);
		Assert.Empty(User.purchasedItemList);
		Assert.Contains("contentsText: Not enough bucks. Go to the shop?", Screen());
		// Accepting the "go to the shop" offer pushes no new screen: fsmShop stays on top and only
		// switches to tab 7 with the second main category lit.
		Do("press MenuDialogue ButtonActSelect 0");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(7, UIShop._currentTab);
		Assert.True(Shop.mainCategoryTab.tabs[1].activeSelf);
		// rifle03 needs a licence.
		Do("press MenuShop ButtonAct_Tab 0", "press MenuShop ButtonAct_Next", "press MenuShop ButtonAct_Next");
		Assert.Contains("itemNameText: Sniper Rifle", Screen());
		Assert.Equal(3, ButtonState());
	}

	[Fact]
	public void AmmoIsBoughtAgainAndCounted()
	{
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 4");
		Assert.Contains("optionValueText: -0.5m", Screen());
		Assert.Contains("optionDescText: Less wind drift", Screen());
		// Two purchases take 3000 to 2800, so 100 coins each. Ammo goes into bulletPurchaseCount
		// instead of purchasedItemList, and the button stays in state 0 so it can be bought again.
		for (int i = 0; i < 2; i++)
			Do("press MenuShop ButtonAct_PurchaseItem", "press MenuDialogue ButtonActSelect 0");
		Assert.Equal(2800, User.Coin);
		Assert.Equal(2, User.bulletPurchaseCount[0]);
		Assert.Contains("bulletCountText: 2", Screen());
		Assert.Equal(0, ButtonState());
		Assert.Empty(User.purchasedItemList);
		Assert.False(Shown("MsgBuyItem"));
		Do("press MenuShop ButtonAct_Tab 0");
		// The round count is shown only on the ammo tab.
		Assert.DoesNotContain("bulletCountText", Screen());
	}

	[Fact]
	public void AnOwnedItemIsEquippedAgainAndANewSessionOpensOnTheFirstUnownedPage()
	{
		// Raised so that both rifles can be bought in one session.
		User.Coin = 5000;
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 0", "press MenuShop ButtonAct_PurchaseItem", "press MenuDialogue ButtonActSelect 0",
			"press MenuShop ButtonAct_Next", "press MenuShop ButtonAct_PurchaseItem", "press MenuDialogue ButtonActSelect 0");
		// Buying rifle02 replaces rifle01 as the equipped item rather than adding to the list.
		Assert.Equal(new[] { "rifle02" }, User.equippedItemList.ToArray());
		Do("press MenuShop ButtonAct_Prev");
		// Back on rifle01 the button shows state 1 (owned); equipping turns it to 2 and swaps the
		// equipped list back to rifle01 alone.
		Assert.Equal(1, ButtonState());
		Do("press MenuShop ButtonAct_EquipItem");
		Assert.Equal(2, ButtonState());
		Assert.Equal(new[] { "rifle01" }, User.equippedItemList.ToArray());
		Start();
		Assert.Equal(new[] { "rifle01" }, User.equippedItemList.ToArray());
		// With rifle01 and rifle02 both owned, a fresh session on this tab opens on the first
		// unowned item, the sniper rifle.
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 0");
		Assert.Contains("itemNameText: Sniper Rifle", Screen());
	}

	[Fact]
	public void TabsSubTabsPagesAndSwipe()
	{
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_Tab 0");
		Assert.False(Shop.prevBtn.activeSelf);
		Assert.True(Shop.nextBtn.activeSelf);
		// A swipe to the left pages on once per drag, however far it goes.
		Do("touch 500 600", "press MenuShop EventPointDrag", "touch 400 600", "press MenuShop EventPointDrag", "touch 200 600", "press MenuShop EventPointDrag");
		Assert.Contains("itemNameText: Match Rifle", Screen());
		Assert.True(Shop.prevBtn.activeSelf);
		// After the release, a new drag of 30 pixels to the right does not change the page;
		// carrying it on to x 400 and releasing pages back to the Hunting Rifle.
		Do("press MenuShop EventPointUp", "touch 300 600", "press MenuShop EventPointDrag", "touch 330 600", "press MenuShop EventPointDrag");
		Assert.Contains("itemNameText: Match Rifle", Screen());
		Do("touch 400 600", "press MenuShop EventPointDrag", "press MenuShop EventPointUp", "touch");
		Assert.Contains("itemNameText: Hunting Rifle", Screen());
		// Sub tabs set the current tab number: sub tab 1 gives 5 (scopes), sub tab 0 returns to
		// the rifles, and sub tab 2 gives 9, the package panel, which shows no item name.
		Do("press MenuShop ButtonAct_Next", "press MenuShop ButtonAct_SubTab 1");
		Assert.Equal(5, UIShop._currentTab);
		Assert.Contains("itemNameText: Basic Scope", Screen());
		Do("press MenuShop ButtonAct_SubTab 0");
		Assert.Contains("itemNameText: Match Rifle", Screen());
		Do("press MenuShop ButtonAct_SubTab 2");
		Assert.Equal(9, UIShop._currentTab);
		Assert.True(Shop.packageOptTab.activeSelf);
		Assert.DoesNotContain("itemNameText", Screen());
	}

	[Fact]
	public void ShortcutsOpenTheShopOnTheirTab()
	{
		Do("press shotgunBtn ButtonAct_SwitchShotgun");
		Assert.Equal("fsmShop", Top);
		Assert.Contains("itemNameText: Field Shotgun", Screen());
		Assert.True(Shop.shotgunTipObj.activeSelf);
		PlayMakerFSM fsm = GameControl.Instance.currentFsm;
		// With the shop already on top, the credit shortcut only switches to tab 7 on the same
		// FSM; after back, the same shortcut pushes fsmShop again, still on tab 7.
		Do("press creditShortcut ButtonAct_Shop");
		Assert.Same(fsm, GameControl.Instance.currentFsm);
		Assert.Equal(7, UIShop._currentTab);
		Assert.True(Shop.mainCategoryTab.tabs[1].activeSelf);
		Do("back", "press creditShortcut ButtonAct_Shop");
		Assert.Equal("fsmShop", Top);
		Assert.Equal(7, UIShop._currentTab);
	}

	[Fact]
	public void PackagesAreBoughtOnceThroughTheStore()
	{
		Do("press fsmMain SendEvent SHOP");
		UIPackageShop pk = Menu<UIPackageShop>("MenuShop");
		// Without approval the store purchase does not complete: the package flag stays -1 and the
		// coins are unchanged.
		Do("press MenuShop ButtonAct_BuyItem 6");
		Assert.Equal(-1, User.GetFlag("package1"));
		Assert.Equal(3000, User.Coin);
		UnityPurchasing.ApprovePurchases = true;
		Do("press MenuShop ButtonAct_BuyItem 6");
		Assert.Equal(1, User.GetFlag("package1"));
		Assert.Equal(1, User.GetFlag("InApp"));
		// Package 1 adds 100000 coins to 3000, 1000 bucks to 100, and 10 rounds of the fourth
		// bullet type, and hides the banner ad.
		Assert.Equal(103000, User.Coin);
		Assert.Equal(1100, User.Bucks);
		Assert.Equal(10, User.bulletPurchaseCount[3]);
		Assert.Contains("msgText: You got PACKAGE1!", Screen());
		Assert.Contains("AdMob: banner hidden", Log.ToString());
		Assert.False(pk.btnPackage1.interactable);
		Assert.True(pk.btnPackage2.interactable);
		// Once both packages are bought, asking for tab 9 ends on tab 7 with the package panel
		// hidden.
		Do("press MenuShop ButtonAct_BuyItem 7", "press MenuShop ButtonAct_Tab 0", "press MenuShop ButtonAct_Tab 9");
		Assert.Equal(7, UIShop._currentTab);
		Assert.False(Shop.packageOptTab.activeSelf);
		Start();
		Assert.Equal(1, User.GetFlag("package2"));
	}

	[Fact]
	public void ABoughtPackageIsRestoredFromTheStoreAfterADataReset()
	{
		UnityPurchasing.ApprovePurchases = true;
		// InitData wipes the user data, so the package2 flag reads -1 until the store check
		// restores it.
		Do("press fsmMain SendEvent SHOP", "press MenuShop ButtonAct_BuyItem 7", "back", "press fsmMain SendEvent OPTION", "press MenuOption ButtonAct_InitData");
		Assert.Equal(-1, User.GetFlag("package2"));
		// What the store's initialization runs at the next start.
		PurchaseHandler.Instance.CheckNonConsumable();
		Assert.Equal(1, User.GetFlag("package2"));
		// Only the package that was bought comes back; package1 stays at -1.
		Assert.Equal(-1, User.GetFlag("package1"));
		Do("press fsmMain SendEvent SHOP");
		Assert.False(Menu<UIPackageShop>("MenuShop").btnPackage2.interactable);
	}
}
