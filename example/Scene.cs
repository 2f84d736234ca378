using System;
using System.Collections.Generic;
using System.IO;
using BelvodorEnum;
using UnityEngine;

/// <summary>
/// What the editor's build holds: the screen and save folder, the prefabs under the paths the game
/// loads, the main scene's builder and the background scenes. Tests build their scene through
/// Start (or Register and Boot) as the program does.
/// </summary>
public static class Scene
{
	public const string MainScene = "main";

	// The main scene's root objects, activated once all are built.
	static readonly List<GameObject> Roots = new List<GameObject>();

	/// <summary>Registers everything, boots through StartFlag and runs a second of frames.</summary>
	public static void Start(string saveFolder)
	{
		Register(saveFolder);
		Boot();
		Host.Run(1f);
	}

	public static void Register(string saveFolder)
	{
		Screen.width = 768;
		Screen.height = 1360;
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = Path.GetFullPath(saveFolder);
		Menus.Register();
		Fsms.Register();
		Prefabs();
		Host.AddScene(MainScene, BuildMain);
		foreach (string bg in new[] { "BG01", "BG02", "BG03", "BGClay01" })
			Host.AddScene(bg, () => Background(bg));
	}

	/// <summary>
	/// A background scene, added to the game FSM that loaded it (so it leaves with that FSM); the
	/// clay range also has the clay launcher and its trigger zone.
	/// </summary>
	static void Background(string name)
	{
		GameObject bg = Maker.Obj(name, null);
		GameObject board = Maker.Obj("board", bg.transform, typeof(LookAtUICam), typeof(ScaleByZPos));
		board.transform.localPosition = new Vector3(0f, 2f, 20f);
		board.GetComponent<ScaleByZPos>().multiplier = 1f;
		if (name == "BGClay01")
		{
			GameObject range = Maker.Obj("autoFire", bg.transform, typeof(AutoFireControl), typeof(SphereCollider));
			SphereCollider zone = range.GetComponent<SphereCollider>();
			zone.isTrigger = true;
			zone.radius = 4f;
			AutoFireControl fire = range.GetComponent<AutoFireControl>();
			fire.clayPref = Resources.Load<GameObject>("clay");
			fire.fireTime = 2f;
			fire.RandomShotTime = new[] { 0.1f, 0.3f };
			fire.launcherObj = new[] { Maker.Obj("launcherL", bg.transform).transform, Maker.Obj("launcherR", bg.transform).transform };
			fire.launcherObj[0].localPosition = new Vector3(-8f, 0f, 0f);
			fire.launcherObj[0].localRotation = Quaternion.Euler(-10f, 90f, 0f);
			fire.launcherObj[1].localPosition = new Vector3(8f, 0f, 0f);
			fire.launcherObj[1].localRotation = Quaternion.Euler(-10f, -90f, 0f);
			Maker.Fill(range);
		}
		GameControl gc = GameControl.Instance;
		if (gc != null && gc.fsmStack != null && gc.fsmStack.Count > 0)
			bg.transform.SetParent(gc.fsmStack.Peek().transform, false);
		bg.SetActive(true);
	}

	/// <summary>The boot scene: one object whose StartFlag loads the main scene at the next frame.</summary>
	public static GameObject Boot()
	{
		GameObject boot = new GameObject("boot");
		boot.AddComponent<StartFlag>();
		return boot;
	}

	static GameObject Root(string name, params Type[] comps)
	{
		GameObject go = Maker.Obj(name, null, comps);
		Roots.Add(go);
		return go;
	}

	static GameObject Load(string path)
	{
		return Resources.Load<GameObject>(path);
	}

	/// <summary>The prefabs the scene and the game load by path: characters, traces, targets, clays and item showcases.</summary>
	static void Prefabs()
	{
		foreach (string mode in new[] { "rifle", "pistol" })
		{
			Maker.Prefab("char/" + mode, mode, typeof(CharOutfit), typeof(Animator));
			Maker.Obj("anchor", Maker.Prefab("char/" + mode + "1st", mode + "1st", typeof(CharOutfit), typeof(Animator)).transform);
		}
		Maker.Prefab("fx/trace01", "trace01", typeof(BulletTrace));
		Maker.Prefab("fx/trace02", "traceSpecial01", typeof(BulletTrace));
		Maker.Prefab("fx/traceEffect", "traceEffect");
		Maker.Prefab("fx/bullet", "bullet", typeof(BulletMove));
		foreach (object[] row in Items)
			Maker.Prefab("showcase/" + row[0], row[0] + "Model");
		foreach (string id in new[] { "target01", "target02" })
		{
			GameObject t = Maker.Obj(id, null, typeof(TargetControl));
			Maker.Obj("face", t.transform, typeof(TargetScore), typeof(SphereCollider)).tag = "target";
			Maker.Register("target/" + id, t);
		}
		GameObject cluster = Maker.Obj("cluster01", null, typeof(TargetBonusClusterControl));
		for (int i = 0; i < 3; i++)
			Maker.Obj("bonus" + i, cluster.transform, typeof(TargetControl), typeof(TargetScore)).transform.localPosition = new Vector3(i * 2f - 2f, 0f, 15f);
		Maker.Register("target/cluster01", cluster);
		GameObject clay = Maker.Obj("clay", null, typeof(ClayMove), typeof(SphereCollider));
		clay.GetComponent<SphereCollider>().radius = 0.2f;
		Maker.Register("clay", clay);
	}

	static readonly Type[] Handlers = { typeof(AdmobHandler), typeof(PurchaseHandler), typeof(RalvarenRestManager), typeof(GameServiceManager),
		typeof(IgaworksHandler), typeof(UnityAdsHandler), typeof(ToasterMessage), typeof(SaveUserDataInterval) };

	/// <summary>
	/// The main scene: cameras, data (AppData with its inspector values), handlers, the menu anchor
	/// and provider, the field, the item catalogue, and GameControl with its FSM entities last.
	/// </summary>
	public static void BuildMain()
	{
		Roots.Clear();
		Root("Main Camera", typeof(Camera)).tag = "MainCamera";
		Root("UICamera", typeof(Camera), typeof(CamZPosControl)).tag = "UICamera";
		Root("DataClass", typeof(DataClass));
		AppData app = Root("AppData", typeof(AppData)).GetComponent<AppData>();
		app.charObj = new[] { Load("char/rifle"), Load("char/pistol") };
		app.char1stObj = new[] { Load("char/rifle1st"), Load("char/pistol1st") };
		app.targetCluster = new[] { new DCResourceObject { path = "target/cluster01" } };
		app.bulletTrace = new[] { Load("fx/trace01") };
		app.bulletTraceSpecial = new[] { Load("fx/trace02") };
		app.bulletTraceEffectPrafab = Load("fx/traceEffect");
		int[] wait = { 0, 300, 600, 1800, 3600 }, bucks = { 5, 10, 15, 20, 30 };
		app.clayHitReward = 10;
		app.adRewards = new AppData.RewardBucks[wait.Length];
		for (int i = 0; i < wait.Length; i++)
			app.adRewards[i] = new AppData.RewardBucks { waitTime = wait[i], reward = new DCCost(DCCostType.Bucks, bucks[i]) };
		foreach (Type t in Handlers)
			Root(t.Name, t);
		PurchaseHandler ph = Roots.Find(r => r.name == "PurchaseHandler").GetComponent<PurchaseHandler>();
		ph.price = new[] { "", "", "", "", "", "", "", "" };
		ph.priceCost = new int[8];
		Maker.Fill(Root("UIAnchor", typeof(UIAnchor)));
		Maker.Fill(Root("MenuProvider", typeof(MenuProvider)));
		Maker.Lengths["FieldSpec.fieldCams"] = 3;
		Maker.Fill(Root("FieldSpec", typeof(FieldSpec)));
		Root("GunControl", typeof(GunControl));
		Root("TriggerMachine", typeof(TriggerMachine)).GetComponent<TriggerMachine>().bulletPrefab = Load("fx/bullet");
		Catalogue(Root("Catalogue").transform);
		foreach (GameObject root in Roots)
			root.SetActive(true);
		GameControl gc = Root("GameControl", typeof(GameControl)).GetComponent<GameControl>();
		gc.fsmEntityPrefabs = Fsms.Prefabs;
		gc.gameObject.SetActive(true);
	}

	// Shop catalogue: name, type, cost (negative = bucks), option, value, licences needed.
	static readonly object[][] Items =
	{
		new object[] { "rifle01", DCItemType.Rifle, 500, ItemOption.OptionType.Accuracy, 0.05f, 0 },
		new object[] { "rifle02", DCItemType.Rifle, 3000, ItemOption.OptionType.Stability, 0.1f, 0 },
		new object[] { "rifle03", DCItemType.Rifle, -200, ItemOption.OptionType.Accuracy, 0.2f, 1 },
		new object[] { "pistol01", DCItemType.Pistol, 500, ItemOption.OptionType.Accuracy, 0.05f, 0 },
		new object[] { "pistol02", DCItemType.Pistol, -150, ItemOption.OptionType.Stability, 0.15f, 0 },
		new object[] { "shotgun01", DCItemType.Shotgun, 1000, ItemOption.OptionType.fastBullet, 0.5f, 0 },
		new object[] { "shotgun02", DCItemType.Shotgun, -100, ItemOption.OptionType.fastBullet, 1f, 0 },
		new object[] { "glove01", DCItemType.Glove, 800, ItemOption.OptionType.Stability, 0.05f, 0 },
		new object[] { "glove02", DCItemType.Glove, -80, ItemOption.OptionType.Stability, 0.1f, 0 },
		new object[] { "bullet01", DCItemType.Bullet, 100, ItemOption.OptionType.WindPierce, 0.5f, 0 },
		new object[] { "bullet02", DCItemType.Bullet, 200, ItemOption.OptionType.WindPierce, 1f, 0 },
		new object[] { "bullet03", DCItemType.Bullet, 400, ItemOption.OptionType.WindPierce, 1.5f, 0 },
		new object[] { "bullet04", DCItemType.Bullet, -10, ItemOption.OptionType.WindPierce, 2f, 0 },
		new object[] { "bullet05", DCItemType.Bullet, -20, ItemOption.OptionType.WindPierce, 2.5f, 0 },
		new object[] { "scope01", DCItemType.Scope, 700, ItemOption.OptionType.Zoom, 0.1f, 0 },
		new object[] { "scope02", DCItemType.Scope, -120, ItemOption.OptionType.Zoom2, 0.2f, 0 },
		new object[] { "goggle01", DCItemType.Goggle, 700, ItemOption.OptionType.TimeScale, 0.1f, 0 },
		new object[] { "goggle02", DCItemType.Goggle, -120, ItemOption.OptionType.TimeScale2, 0.2f, 0 },
		new object[] { "license01", DCItemType.License, 5000, ItemOption.OptionType.None, 0f, 0 },
	};

	/// <summary>The ItemStatic, BoostStatic and ItemOptionStatic objects: they register at Awake and hide.</summary>
	static void Catalogue(Transform root)
	{
		for (int i = 0; i < Items.Length; i++)
		{
			object[] row = Items[i];
			string name = (string)row[0];
			// The lists are sorted by object name, so the objects carry their order; the game keeps item names.
			ItemStatic it = Maker.Obj(i.ToString("00") + "_" + name, root, typeof(ItemStatic)).GetComponent<ItemStatic>();
			int cost = (int)row[2];
			it.itemType = (DCItemType)row[1];
			it.itemName = name;
			it.cost = new DCCost(cost < 0 ? DCCostType.Bucks : DCCostType.Coin, Math.Abs(cost));
			it.itemOption = new ItemOption { optionType = (ItemOption.OptionType)row[3], optionValue = (float)row[4] };
			it.limitLicense = (int)row[5];
			it.showcasePrefabRsc = new DCResourceObject { path = "showcase/" + name };
			it.playablePrefabRsc = new DCResourceObject { path = "showcase/" + name };
			it.showcaseSprite = Resources.Load<Sprite>("sprite/" + name);
		}
		foreach (string boost in new[] { "zoom", "slow" })
		{
			BoostStatic bs = Maker.Obj(boost, root, typeof(BoostStatic)).GetComponent<BoostStatic>();
			bs.boostDescString = boost + "Desc";
			bs.isPercentage = true;
			bs.boostValue = new[] { 10, 20, 30 };
			bs.boostCost = new[] { new DCCost(DCCostType.Coin, 500), new DCCost(DCCostType.Coin, 1500), new DCCost(DCCostType.Bucks, 30) };
			bs.boostIcon = Resources.Load<Sprite>("boost/" + boost);
		}
		foreach (ItemOption.OptionType ot in Enum.GetValues(typeof(ItemOption.OptionType)))
		{
			ItemOptionStatic os = Maker.Obj("option" + ot, root, typeof(ItemOptionStatic)).GetComponent<ItemOptionStatic>();
			os.optionType = ot;
			os.descString = "option" + ot;
			os.showcaseSprite = Resources.Load<Sprite>("option/" + ot);
		}
	}
}
