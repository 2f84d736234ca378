using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

/// <summary>
/// The FSM entity prefabs (GameControl.fsmEntityPrefabs, also under "fsm/&lt;name&gt;"), with
/// graphs only as large as the events the game sends: the root (layer 0) runs DataInit and the
/// main screen, screens sit on layer 1, games on 2 and the in-game credit shop on 3. A player's
/// button that only moves the FSM is "press fsmMain SendEvent SHOP".
/// </summary>
public static class Fsms
{
	public static readonly List<FsmEntity> Prefabs = new List<FsmEntity>();

	// Root events, the screen FSM each pushes and, for a plain screen, its menu (the others are built below).
	public static readonly string[][] Screens =
	{
		new[] { "SHOP", "fsmShop", "MenuShop" }, new[] { "CREDIT_SHOP", "fsmCreditShop", "MenuCreditShop" },
		new[] { "OPTION", "fsmOption", "MenuOption" }, new[] { "GPG", "fsmGPG", "MenuGPG" },
		new[] { "LANGUAGE", "fsmLangSelect", "MenuLangSelect" }, new[] { "FLAG", "fsmFlagSelect", "MenuFlagSelect" },
		new[] { "HELP", "fsmHelp", "MenuHelp" }, new[] { "FREE_BUCKS", "fsmRewardAds", "MenuRewardAds" },
		new[] { "TIME_ATTACK", "fsmTimeAttackSelect", "MenuTimeAttackSelect" }, new[] { "VS", "fsmVsSelect", "MenuVsSelect" },
		new[] { "STAGE", "fsmStage", null }, new[] { "CLAY", "fsmClay", null },
	};

	const string TopBar = "MenuTopBar";

	static readonly string[] StageMenus = { "MenuScoreboard", "MenuScoreboardFinal", "MenuAim" };

	static Fsm Entity(string name, int layer, string[] staticMenus, params Type[] extra)
	{
		GameObject go = Maker.Obj(name, null, typeof(PlayMakerFSM), typeof(FsmEntity));
		foreach (Type t in extra)
			go.AddComponent(t);
		FsmEntity e = go.GetComponent<FsmEntity>();
		e.layerNum = layer;
		e.fsm = go.GetComponent<PlayMakerFSM>();
		e.staticMenuNames = new List<string>(staticMenus);
		Prefabs.Add(e);
		Maker.Register("fsm/" + name, go);
		return e.fsm.Fsm;
	}

	static FsmStateAction Open(params string[] menus)
	{
		return new MenuAction("open", menus);
	}

	static FsmStateAction Close(params string[] menus)
	{
		return new MenuAction("close", menus);
	}

	static FsmStateAction Call(string method, object arg = null)
	{
		return arg == null ? new SendMessage(method) : new SendMessage(method, arg);
	}

	static FsmStateAction Game(string member, params string[] args)
	{
		return new DataCall("DataClass.gameData", member, args);
	}

	static FsmStateAction Test(string method, string yes, string no)
	{
		return new PMDataClassBoolTest { methodName = method, parameters = new FsmVar[0], trueEvent = new FsmEvent(yes), falseEvent = new FsmEvent(no) };
	}

	public static void Register()
	{
		Prefabs.Clear();
		Root();
		foreach (string[] s in Screens)
		{
			if (s[2] != null)
				Screen(s[1], s[2], s[1] == "fsmCreditShop" ? 3 : 1);
		}
		// The credit shop opens over a stage's scoreboard and aim, which both entities name static: they stay open under
		// it, so its back returns to the retry with them.
		Prefabs.Find(p => p.name == "fsmCreditShop").staticMenuNames.AddRange(StageMenus);
		OptionHelp();
		TimeAttackSelect();
		VsSelect();
		Stage();
		TimeAttack();
		Vs();
		Clay();
	}

	static void Root()
	{
		Fsm f = Entity("fsmMain", 0, new[] { TopBar }, typeof(MainFsm));
		// The bar and the main screen open before the hot-time check, so that its reward dialog is the top menu.
		f.AddState("init", Call("DataInit"), Call("ShowNotice"), Call("ShowBanner"), Open(TopBar, "MenuMain"), Call("CheckHotTime"),
			new DataCall("AdmobHandler", "RequestAllAds"), new MenuAction("preload", GameMenus)).AddTransition("FINISHED", "main");
		FsmState main = f.AddState("main", Open(TopBar, "MenuMain")).AddTransition("GLOBAL_INIT", "reinit");
		// New user data: the bar and the main screen close, so that init opens them on the new data, and init
		// runs a frame later, after the sender has hidden the banner.
		f.AddState("reinit", Close(TopBar, "MenuMain"), new Wait(0.01f)).AddTransition("FINISHED", "init");
		foreach (string[] s in Screens)
		{
			main.AddTransition(s[0], s[1]);
			f.AddState(s[1], new PMPushFSM { fsmName = s[1] }).AddTransition("BACK", "main").AddTransition("GLOBAL_INIT", "reinit");
		}
		// A stage's retry and next stage pop it with STAGE, which pushes it again.
		f.GetState("fsmStage").AddTransition("STAGE", "fsmStage");
	}

	// Preloaded at init: the games' own menus, and the help pages laid over the options.
	static readonly string[] GameMenus = { "MenuScoreboard", "MenuShotPhase", "MenuVsShotPhase", "MenuHelpPages" };

	// A screen: its menu over the top bar; BACK pops it, SHOP and CREDIT_SHOP move to those screens. The credit shop
	// opens over a game, so the bar's credit shortcut (SHOP) keeps the player there, with the game under it.
	static void Screen(string name, string menu, int layer)
	{
		Fsm f = Entity(name, layer, new[] { TopBar });
		FsmState open = f.AddState("open", Open(TopBar, menu));
		open.AddTransition("BACK", "close").AddTransition("CREDIT_SHOP", "creditShop");
		if (name != "fsmCreditShop")
		{
			open.AddTransition("SHOP", "shop");
			f.AddState("shop", new PMPushFSM { fsmName = "fsmShop" });
		}
		f.AddState("close", new PMPopFSM { eventName = "" });
		f.AddState("creditShop", new PMPushFSM { fsmName = "fsmCreditShop" }).AddTransition("BACK", "open");
	}

	// The options' HELP lays the help pages over the screen (the back key peels them off).
	static void OptionHelp()
	{
		Fsm f = Find("fsmOption");
		f.GetState("open").AddTransition("HELP", "help");
		f.AddState("help", new MenuAction("overlap", "MenuHelpPages")).AddTransition("HELP", "help").AddTransition("BACK", "close");
	}

	static void TimeAttackSelect()
	{
		Fsm f = Find("fsmTimeAttackSelect");
		f.GetState("open").AddTransition("SELECT", "play");
		f.AddState("play", new PMPushFSM { fsmName = "fsmTimeAttack" }).AddTransition("BACK", "open");
	}

	// Versus: select, start info (start, loading with a bot, match complete), then the game.
	static void VsSelect()
	{
		Fsm f = Find("fsmVsSelect");
		f.GetState("open").AddTransition("SELECT", "startInfo");
		FsmState info = f.AddState("startInfo", Open("MenuVsStartInfo")).AddTransition("BACK", "back").AddTransition("START", "loading").AddTransition("SHOP", "shop");
		// The boost buttons under the start info's boost anchor: BOOST_ZOOM and BOOST_SLOW open the boost dialog
		// below the last of the catalogue's three levels.
		foreach (string boost in new[] { "zoom", "slow" })
		{
			info.AddTransition("BOOST_" + boost.ToUpper(), boost);
			f.AddState(boost, new IntCompare("DataClass.gameData", "GetBoostLevel", 3, "BELOW", "LAST", boost)).AddTransition("BELOW", boost + "Dialog").AddTransition("LAST", "startInfo");
			f.AddState(boost + "Dialog", new MenuAction("instance", "MenuDialogueBoost"), new DataCall("UIDialogueBoost", "Init", boost, "null")).AddTransition("FINISHED", "startInfo");
		}
		f.AddState("back", Close("MenuVsStartInfo")).AddTransition("FINISHED", "open");
		f.AddState("loading", new MenuAction("state:loading", "MenuVsStartInfo"), new Wait(1.5f)).AddTransition("FINISHED", "matched");
		f.AddState("matched", new MenuAction("state:matchComplete", "MenuVsStartInfo"), new Wait(1f)).AddTransition("FINISHED", "play");
		f.AddState("play", new PMPushFSM { fsmName = "fsmVs" }).AddTransition("BACK", "back");
	}

	static Fsm Find(string name)
	{
		return Prefabs.Find(p => p.name == name).fsm.Fsm;
	}

	// The shooting turn shared by the games: its shot phase shows until the shot; aim on TOUCH, shoot on FIRE, then the trace.
	static void Turn(Fsm f, string next, string phase)
	{
		f.AddState("waitForTouch", Open(phase), new DataCall("TrackingAimPoint", "ResetPosition")).AddTransition("TOUCH", "aim1");
		f.AddState("aim1", Call("GameAim"), Call("AimAnimation"), Call("AimGaugeSTART")).AddTransition("FIRE", "fire").AddTransition("TOUCH", "aim2");
		f.AddState("aim2", Call("ActiveFieldCam", 2)).AddTransition("FIRE", "fire");
		f.AddState("fire", Close(phase), Call("AimGaugeSTOP"), Call("GameFire"), Call("SetBulletTrace"), new Wait(0.5f)).AddTransition("FINISHED", "traceEnd");
		f.AddState("traceEnd", Call("SetBulletTraceEnd"), Call("DestroyBulletTrace"), Call("ResetTarget")).AddTransition("FINISHED", next);
	}

	// Every in-game state may exit, or open the credit shop over the game (back returns to that state).
	static void Exits(Fsm f)
	{
		foreach (FsmState s in f.States)
			s.AddTransition("EXIT_GAME", "exit").AddTransition("CREDIT_SHOP", "creditShop");
		f.AddState("exit", Call("DisableInGamePause"), Game("gameFlag", "0"), Call("ShowBanner"), new PMPopFSM { eventName = "" });
		f.AddState("creditShop", new PMPushFSM { fsmName = "fsmCreditShop" });
	}

	static void Stage()
	{
		Fsm f = Entity("fsmStage", 2, StageMenus, typeof(LoadStageBGAdd));
		// The game's menus are made anew for each game: their parts set themselves up for its mode and stage when made.
		f.AddState("init", new MenuAction("destroy", "MenuAim", "MenuStageInfo"), Game("gameType", "stage"), Game("ResetGame", "@DataClass.userData"),
			Game("selectedGameMode", "@DataClass.userData.recentGameMode"), Game("gameFlag", "1"), Call("EnableInGamePause"), Call("HideBanner"),
			Call("RequestInterstitial"), Call("GameInit"), Call("ResetTarget"), Test("IsFinalStage", "FINAL", "NORMAL")).AddTransition("NORMAL", "info").AddTransition("FINAL", "finalInfo");
		// A final stage shows its reward info first and ranks six players on the final scoreboard.
		f.AddState("info", Open("MenuStageInfo"), new Wait(2f)).AddTransition("FINISHED", "ready");
		f.AddState("finalInfo", Open("MenuFinalInfo"), new Wait(2f)).AddTransition("FINISHED", "finalReady");
		f.AddState("ready", Close("MenuStageInfo"), Open("MenuScoreboard", "MenuAim")).AddTransition("FINISHED", "turn");
		f.AddState("finalReady", Close("MenuFinalInfo"), Open("MenuScoreboardFinal", "MenuAim")).AddTransition("FINISHED", "turn");
		f.AddState("turn", Call("GameShotInfo"), Call("GameAimReady")).AddTransition("FINISHED", "waitForTouch");
		Turn(f, "check", "MenuShotPhase");
		f.AddState("check", Test("IsShotEnd", "END", "NEXT")).AddTransition("END", "end").AddTransition("NEXT", "turn");
		// The result is saved at every end, also before a continue is offered.
		f.AddState("end", Test("SaveStageResult", "WIN", "FAIL")).AddTransition("WIN", "win").AddTransition("FAIL", "continue");
		f.AddState("continue", Call("CheckContinueGame")).AddTransition("CONTINUE", "turn").AddTransition("LOSE", "lose");
		f.AddState("win", Call("GameWin"), Call("CheckReview"), Call("ShowUnCondInterstitial"), new Wait(1f)).AddTransition("FINISHED", "won");
		f.AddState("lose", Call("GameLose"), Call("ShowInterstitial"), new Wait(1f)).AddTransition("FINISHED", "lost");
		f.AddState("won", Close("MenuAim"), Test("IsFinalStage", "FINAL", "NORMAL")).AddTransition("FINAL", "finalWin").AddTransition("NORMAL", "stageResult");
		f.AddState("lost", Close("MenuAim"), Test("IsFinalStage", "FINAL", "NORMAL")).AddTransition("FINAL", "finalFail").AddTransition("NORMAL", "stageResult");
		f.AddState("stageResult", Close("MenuScoreboard"), Open("MenuStageResult"));
		f.AddState("finalWin", Close("MenuScoreboardFinal"), Open("MenuStageFinalResult"));
		f.AddState("finalFail", Close("MenuScoreboardFinal"), Open("MenuStageFinalFailed")).AddTransition("BACK", "exit");
		// The result screens' retry and next-stage buttons start the stage over: the game data is reset to the
		// (next) stage, then the stage FSM is popped and pushed again, as from the main screen.
		foreach (string s in new[] { "stageResult", "finalWin", "finalFail" })
			f.GetState(s).AddTransition("RETRY", "retry").AddTransition("NEXT", "next");
		f.AddState("retry", Game("ResetGame", "@DataClass.userData"), new PMPopFSM { eventName = "STAGE" });
		f.AddState("next", Test("NextStage", "GO", "GO")).AddTransition("GO", "retry");
		Exits(f);
		Prefabs[Prefabs.Count - 1].GetComponent<LoadStageBGAdd>().bgName = new[] { "bg01", "bg02", "bg03" };
	}

	static void TimeAttack()
	{
		Fsm f = Entity("fsmTimeAttack", 2, new string[0], typeof(LoadTimeAttackBGAdd));
		f.AddState("init", new MenuAction("destroy", "MenuAim"), Game("ResetGame", "@DataClass.userData"), Game("gameFlag", "1"), Call("EnableInGamePause"),
			Call("HideBanner"), Call("RequestInterstitial"), Call("GameInit"), Call("SetBonusTarget"), Open("MenuTimeAttackInfo"), new Wait(2f)).AddTransition("FINISHED", "ready");
		f.AddState("ready", Close("MenuTimeAttackInfo"), Open("MenuScoreboard-TimeAttack", "MenuAim"), Call("GameShotInfo"), Call("GameAimReady"),
			Call("BonusTargetStart"), Call("TimeGo")).AddTransition("FINISHED", "bonusAim");
		f.AddState("bonusAim", Call("AimAnimation")).AddTransition("FIRE", "fire").AddTransition("TIMEOVER", "end");
		f.AddState("fire", Call("GameFire"), new Wait(0.4f)).AddTransition("FINISHED", "bonusAim").AddTransition("TIMEOVER", "end");
		f.AddState("end", Call("BonusTargetStop"), Test("SaveTimeAttackResult", "SAVED", "SAVED"), Call("ShowInterstitial"),
			Close("MenuScoreboard-TimeAttack", "MenuAim"), Open("MenuTimeAttackResult")).AddTransition("BACK", "exit");
		Exits(f);
	}

	static void Vs()
	{
		Fsm f = Entity("fsmVs", 2, new string[0], typeof(VsFsm), typeof(LoadVsBGAdd));
		f.AddState("init", new MenuAction("destroy", "MenuAim"), Game("ResetGame", "@DataClass.userData"), Game("gameFlag", "1"), Call("CosumeGameFee"), Call("EnableInGamePause"),
			Call("HideBanner"), Call("RequestInterstitial"), Call("GameInit"), Call("ResetTarget"), Open("MenuVsInfo")).AddTransition("START", "ready");
		f.AddState("ready", Close("MenuVsInfo"), Open("MenuScoreboardVS", "MenuAim"), Call("GameShotInfo"), Call("GameAimReady")).AddTransition("FINISHED", "waitForTouch");
		Turn(f, "check", "MenuVsShotPhase");
		f.AddState("check", Test("IsShotEnd", "END", "NEXT")).AddTransition("END", "tie").AddTransition("NEXT", "ready");
		// A tie after the regular shots plays the two-shot shoot-off, then the result.
		f.AddState("tie", new PMDataClassIntTest { methodName = "CheckShootOff", parameters = new FsmVar[0], compareTo = new FsmInt[] { 0, 1 },
			sendEvent = new[] { new FsmEvent("DECIDED"), new FsmEvent("SHOOT_OFF") } }).AddTransition("DECIDED", "end").AddTransition("SHOOT_OFF", "ready");
		f.AddState("end", Test("SaveVsResult", "WIN", "LOSE")).AddTransition("WIN", "win").AddTransition("LOSE", "lose");
		f.AddState("win", Call("GameWin"), new Wait(1f)).AddTransition("FINISHED", "result");
		f.AddState("lose", Call("GameLose"), new Wait(1f)).AddTransition("FINISHED", "result");
		// The boosts bought for this match are used up.
		f.AddState("result", Close("MenuScoreboardVS", "MenuAim"), Game("SetBoostLevel", "zoom", "0"), Game("SetBoostLevel", "slow", "0"),
			Call("ShowInterstitial"), Open("MenuVsResult"));
		Exits(f);
	}

	static void Clay()
	{
		Fsm f = Entity("fsmClay", 2, new[] { TopBar }, typeof(LoadClayBGSceneAdd));
		f.AddState("play", Open(TopBar, "MenuClay")).AddTransition("BACK", "exit").AddTransition("SHOP", "shop");
		f.AddState("shop", new PMPushFSM { fsmName = "fsmShop" });
		f.AddState("exit", new PMPopFSM { eventName = "" });
		Prefabs[Prefabs.Count - 1].GetComponent<LoadClayBGSceneAdd>().bgName = new[] { "clay01" };
	}
}
