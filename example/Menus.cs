using System;
using BelvodorEnum;
using UnityEngine;

/// <summary>
/// The menu prefabs, registered under "menu/&lt;name&gt;" (MenuProvider's path): the root carries
/// the tag MenuProvider and GameControl read and the components src gets from it; named parts
/// are child objects with one widget each (the objects a player presses).
/// </summary>
public static class Menus
{
	public const string Backable = "UIBackable", Inst = "UIInstance", DontBack = "UIDontBack", Base = "UIBase", Cover = "UICover", Overlap = "UIOverlap";

	static Type[] T(params Type[] t)
	{
		return t;
	}

	static (string, Type) P(string name, Type t)
	{
		return (name, t);
	}

	static GameObject M(string name, string tag, Type[] root, params (string name, Type type)[] parts)
	{
		GameObject go = Maker.Obj(name, null, root);
		if (go.GetComponent<IMenu>() != null)
		{
			go.AddComponent<Animator>();
			go.AddComponent<ClipPlayer>();
		}
		if (tag != null)
			go.tag = tag;
		Maker.Fill(go);
		foreach ((string n, Type t) in parts)
			Maker.Fill(Maker.Obj(n, go.transform, t));
		if (go.GetComponent<MenuDialogue>() != null)
			go.GetComponent<MenuDialogue>().isInstanceDlg = true;
		return Maker.Register("menu/" + name, go);
	}

	static GameObject Title(GameObject menu, string title)
	{
		Maker.Obj("title", menu.transform, typeof(TextMesh)).GetComponent<TextMesh>().text = title;
		return menu;
	}

	static void Texts(GameObject dlg, string contents, string yes, string no)
	{
		MenuDialogue d = dlg.GetComponent<MenuDialogue>();
		d.contentsText.text = contents;
		d.yesText.text = yes;
		d.noText.text = no;
	}

	public static void Register()
	{
		// Array lengths where the code indexes a fixed count (other unset arrays get Maker.DefaultLength).
		Maker.Lengths.Clear();
		string lengths = "UIShop.tabPair=10 UIShop.showcaseAnchor=2 UICreditShop.busksCost=6 UICreditShop.bucksSlot=6 "
			+ "UICreditShop.coinSlot=4 UILangSelect.lanEntity=3 UIRewardAds.slots=5 UITimeAttackSelect.timeAttackSlot=3 "
			+ "UIVsSelect.selectSlot=3 MenuVsStartInfo.profilePos=3 MenuVsStartInfo.profileTrans=2 "
			+ "MenuVsStartInfo.backBtnPos=2 UIStageResult.newStar=3 MissionInfoUI.missionText=3 "
			+ "MissionInfoUI.missionStarMark=3 TrackingAimPoint.gaugeObj=2 TrackingAimPoint.aimImg=2 DragToAimPoint.pointer=2 "
			+ "UIScoreboard.scoreText=10 UIScoreboardVS.shotCountText=16 UIScoreboardVS.scoreText=2 "
			+ "UIScoreboardVS.shootOffModeMark=2 UIVsResult.scoreText=2 UIScoreboardFinal.nameText=6 "
			+ "UIScoreboardFinal.scoreText=6 UIScoreboardFinal.shotCountSpr=12 RankListUI.rankTrans=6 RankListUI.rankSlot=6 "
			+ "UIStageFinalResult.rankSlots=6 UIFinalInfo.bucksRewardTab=3 UIFinalInfo.bucksRewardCost=3 "
			+ "UIFinalInfo.rewardCost=3 UIVsSelectSlot.levelText=2 UIWindMeter.windTextPos=2 UIOptionDisaply.optionSlot=11 ClipPlayer.openEvents=0";
		foreach (string kv in lengths.Split(' '))
			Maker.Lengths[kv.Split('=')[0]] = int.Parse(kv.Split('=')[1]);
		Maker.Lengths["UIFlagSelect.flagSelect"] = Enum.GetValues(typeof(FlagCodeEnum)).Length;

		// Screens held by the FSMs (the top bar is static across the main screens).
		M("MenuTopBar", null, T(), P("coinSlot", typeof(UICoinSlot)), P("buckSlot", typeof(UIBuckSlot)), P("playerLevel", typeof(UIPlayerLevel)),
			P("creditShortcut", typeof(UICreditShopShortcut)), P("flagBtn", typeof(UIFlagBtn)), P("creditCollect", typeof(CreditCollectPos)));
		SpriteSizeFix banner = M("MenuMain", Base, T(), P("upperSide", typeof(UIUpperSide)), P("freeBucksBtn", typeof(UIFreeBucksBtn)), P("rank", typeof(UISimpleRank)),
			P("share", typeof(UISimpleShare)), P("shotgunBtn", typeof(UISwitchShotgun)), P("logo", typeof(RenderOrder)), P("banner", typeof(SpriteSizeFix)))
			.GetComponentInChildren<SpriteSizeFix>(true);
		banner.scaleAtDefautWidth = 1f;
		banner.render.sprite = Resources.Load<Sprite>("sprite/banner");
		GameObject shop = M("MenuShop", Backable, T(typeof(UIShop), typeof(UIPackageShop), typeof(UIShopDragControl)), P("creditShop", typeof(UICreditShop)));
		UIShop us = shop.GetComponent<UIShop>();
		UIShop.TabPair[] tabs = us.tabPair;
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].mainCategoryTab = i < 7 ? 0 : 1;
			tabs[i].categoryTab = i < 7 ? i % 5 : i - 7;
			tabs[i].subTab = i == 5 || i == 6 || i == 8 ? 1 : 0;
		}
		// Item parts show on the item tabs, the credit shop on the credit tabs, packages on their own tab.
		us.showcaseInterval = 10f;
		foreach (Transform t in us.showcaseAnchor)
			Maker.Obj("model", t);
		Transform items = us.mainCategoryTab.tabs[0].transform;
		foreach (Component c in new Component[] { us.itemNameText, us.costUI, us.optionUI, us.bulletCountAnchor.transform })
			c.transform.SetParent(items, false);
		us.bulletCountText.transform.SetParent(us.bulletCountAnchor.transform, false);
		shop.transform.Find("creditShop").SetParent(us.mainCategoryTab.tabs[1].transform, false);
		UIShopDragControl drag = shop.GetComponent<UIShopDragControl>();
		OnClickCalls calls = shop.AddComponent<OnClickCalls>();
		calls.buttons = new[] { drag.nextBTn, drag.prevBTn };
		calls.targets = new[] { shop, shop };
		calls.methods = new[] { "ButtonAct_Next", "ButtonAct_Prev" };
		UIPackageShop pk = shop.GetComponent<UIPackageShop>();
		foreach (Component c in new Component[] { pk.btnPackage1, pk.btnPackage2, pk.package1NameText, pk.package2NameText, pk.package1Text, pk.package2Text, pk.packageCost1Text, pk.packageCost2Text })
			c.transform.SetParent(us.packageOptTab.transform, false);
		GameObject creditShop = Title(M("MenuCreditShop", Backable, T(typeof(UICreditShop))), "CREDIT SHOP");
		GameObject pop = Maker.Prefab("fx/creditPop", "creditPop", typeof(CreditPopToTarget));
		// Credits are spawned for half a second and each flies for half a second.
		CreditPopToTarget flight = pop.GetComponent<CreditPopToTarget>();
		flight.lerpSpeed = 2f;
		flight.spawnCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f));
		foreach (UICreditShop cs in new[] { shop.GetComponentInChildren<UICreditShop>(true), creditShop.GetComponent<UICreditShop>() })
			cs.popPtc = pop;
		GameObject option = M("MenuOption", Backable, T(typeof(UIOption)));
		OnClickCalls slide = option.AddComponent<OnClickCalls>();
		slide.sliders = new[] { option.GetComponent<UIOption>().sensitiveSlider };
		slide.sliderMethods = new[] { "Slider_SensitiveChange" };
		Title(M("MenuGPG", Backable, T(typeof(UIGPG))), "GAME SERVICE");
		UILangSelect.LanEntity[] lans = Title(M("MenuLangSelect", Backable, T(typeof(UILangSelect))), "LANGUAGE").GetComponent<UILangSelect>().lanEntity;
		string[] lanIds = { "english", "korean", "japanese" };
		for (int i = 0; i < lans.Length; i++)
			lans[i].id = lanIds[i];
		M("MenuFlagSelect", Backable, T(typeof(UIFlagSelect)));
		M("MenuHelp", Backable, T(typeof(UIHelp)));
		M("MenuHelpPages", Overlap, T(typeof(UIHelp)));
		M("MenuRewardAds", Backable, T(typeof(UIRewardAds)));
		UITimeAttackSlot[] ta = M("MenuTimeAttackSelect", Backable, T(typeof(UITimeAttackSelect))).GetComponent<UITimeAttackSelect>().timeAttackSlot;
		for (int i = 0; i < ta.Length; i++)
			ta[i].timeAttackId = "ta0" + (i + 1);
		UIVsSelectSlot[] vs = M("MenuVsSelect", Backable, T(typeof(UIVsSelect))).GetComponent<UIVsSelect>().selectSlot;
		for (int i = 0; i < vs.Length; i++)
			vs[i].vsGameId = "vs0" + (i + 1);
		Title(M("MenuClay", Backable, T()), "CLAY RANGE");
		M("MenuVsStartInfo", DontBack, T(typeof(MenuVsStartInfo), typeof(UIVsStartInfo)));

		// Dialogs, instanced on every call.
		M("MenuDialogue", Inst, T(typeof(UIDialogue), typeof(PauseUI)));
		M("MenuDialogueNoPause", Inst, T(typeof(UIDialogue)));
		M("MenuDialogueSimple", Inst, T(typeof(UIDialogueOneBtn)));
		Texts(M("MenuDialogueExit", Inst, T(typeof(UISimpleDialogue))), "Do you want to exit the game?", "YES", "NO");
		Texts(M("MenuDialogueGetHotTimeReward", Inst, T(typeof(UIDialogueGetHotTimeReward))), "Hot time! Take your free bucks.", "GET", "LATER");
		M("MenuDialogueEnterCoupon", Inst, T(typeof(UIDialogueEnterCoupon)));
		M("MenuDialogueBoost", Inst, T(typeof(UIDialogueBoost)));
		Title(M("coverAnim", Cover, T()), "LOADING");
		Title(M("loadingCover", Cover, T()), "LOADING");
		M("MsgSimpleText", null, T(typeof(MsgSimpleText)));
		M("ImgMsgText", null, T(typeof(ImgMsgText)));

		// Pop-ups: they close by their animation's AnimEnd (the host calls it, as a clip event would).
		// SoundPopInAnim takes the clips' SoundPop event on those without their own SoundPop.
		foreach (Type t in new[] { typeof(MsgGetRewardBucks), typeof(MsgBuyItem), typeof(MsgGetMedal), typeof(MsgLevelUpEvent),
			typeof(MsgUnlockTimeAttack), typeof(MsgUnlockVsGame), typeof(MsgGetHotTimeBucks), typeof(MenuLevelUpEvent) })
			M(t.Name, DontBack, t.GetMethod("SoundPop") == null ? T(t, typeof(SoundPopInAnim)) : T(t), P("sound", typeof(SoundPop))).GetComponentInChildren<SoundPop>(true).sndName = "uiPop";
		// The level-up pop-up's open clip shows the old level, then the new one.
		Resources.Load<GameObject>("menu/MsgLevelUpEvent").GetComponent<ClipPlayer>().openEvents = new[] { "SetOldLevel", "SetNewLevel" };
		M("MenuStageResult", DontBack, T(typeof(MenuStageResult), typeof(UIStageResult)));
		M("MenuStageFinalResult", DontBack, T(typeof(MenuStageFinalResult), typeof(UIStageFinalResult)), P("rankList", typeof(RankListUI)));

		// In-game screens.
		M("MenuStageRetry", DontBack, T(typeof(UIStageRetry), typeof(PauseUI)));
		M("MenuShotgunWord", null, T(typeof(UIMenuShotgunWord)));
		M("MenuScoreboard", null, T(typeof(UIScoreboard)), P("pauseBtn", typeof(UIInGamePauseBtn)));
		M("MenuShotPhase", null, T(typeof(UIShotPhase)));
		M("MenuStageInfo", DontBack, T(typeof(UIStageInfo)), P("mission", typeof(MissionInfoUI)));
		// The crosshair: its anchor 10 units before the UI camera, the aim point 15 units before the main camera.
		GameObject aimMenu = M("MenuAim", null, T(typeof(DragToAimPoint)), P("tracking", typeof(TrackingAimPoint)), P("wind", typeof(UIWindMeter)),
			P("optionDisplay", typeof(UIOptionDisaply)), P("popScore", typeof(UIPopScore)));
		TrackingAimPoint aim = aimMenu.GetComponentInChildren<TrackingAimPoint>(true);
		aim.depth = 15f;
		aim.anchor.localPosition = new Vector3(0f, 0f, 10f);
		// The crosshair's camera stands where the UI camera does; the crosshair is dragged within
		// the area between the pointers, 600 by 1200 pixels about the screen's centre.
		aim.cam.gameObject.AddComponent<CamZPosControl>();
		RectTransform[] area = aimMenu.GetComponent<DragToAimPoint>().pointer;
		area[0].localPosition = new Vector3(-300f, -600f, 0f);
		area[1].localPosition = new Vector3(300f, 600f, 0f);
		Maker.Fill(aim.gaugeObj[1].AddComponent<ScopeAimTime>().gameObject);
		// The rifle's crosshair shows by default; the pistol's crosshair and gauge show in a pistol game.
		foreach (GameObject go in new[] { aim.aimImg[1], aim.gaugeObj[0], aim.gaugeObj[1] })
			go.SetActive(false);
		// The option display: the zoom boost's Distance / Precision, the slow boost's wind shields, then the items'
		// options, one slot each in a column (each with its text), in percent but wind pierce (in metres).
		string[] options = "Distance Precision WindShieldDis WindShieldPre WindPierce Accuracy Stability Zoom Zoom2 TimeScale TimeScale2".Split(' ');
		UIOptionDisaply.OptionSlot[] slots = aimMenu.GetComponentInChildren<UIOptionDisaply>(true).optionSlot;
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i].optionType = (ItemOption.OptionType)Enum.Parse(typeof(ItemOption.OptionType), options[i]);
			slots[i].isPercent = true;
			slots[i].slotTrans.name = options[i];
			slots[i].slotTrans.localPosition = new Vector3(0f, -40f * i, 0f);
			slots[i].effectText.transform.SetParent(slots[i].slotTrans, false);
		}
		M("MenuScoreboard-TimeAttack", null, T(typeof(UIScoreboardTimeAttack), typeof(BonusTimeUI)), P("pauseBtn", typeof(UIInGamePauseBtn)));
		M("MenuTimeAttackInfo", DontBack, T(typeof(UITimeAttackInfo)));
		M("MenuTimeAttackResult", Backable, T(typeof(UITimeAttackResult)));
		M("MenuVsInfo", DontBack, T(typeof(UIVsInfo)));
		M("MenuScoreboardVS", null, T(typeof(UIScoreboardVS)));
		M("MenuVsShotPhase", null, T(typeof(UIVsShotPhase)));
		UIVsResult vsResult = M("MenuVsResult", DontBack, T(typeof(UIVsResult))).GetComponent<UIVsResult>();
		foreach (GameObject tab in vsResult.winnerSelect.tabs)
			tab.AddComponent<LocalScaleAnim>();
		vsResult.retryBtn.localPosition = new Vector3(-150f, -400f, 0f);
		vsResult.exitBtn.localPosition = new Vector3(150f, -400f, 0f);
		M("MenuFinalInfo", DontBack, T(typeof(UIFinalInfo)));
		M("MenuScoreboardFinal", null, T(typeof(UIScoreboardFinal)));
		M("MenuStageFinalFailed", Backable, T(typeof(UIStageFinalFailed)));
	}
}
