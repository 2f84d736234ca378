using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// The player's saved data ("userData"). Every field is saved except the [NonSerialized] events.
/// </summary>
[Serializable]
public class UserData
{
	[JsonProperty]
	int coin;
	[JsonProperty]
	int bucks;
	[JsonProperty]
	int bucksRewardCount;

	// When the last free-bucks reward was claimed (OLE automation date).
	public double LastFreeBucksTime;
	public int bucksRewardPage;

	public Dictionary<string, int> flags = new Dictionary<string, int>();

	public List<string> purchasedItemList = new List<string>();
	public List<string> equippedItemList = new List<string>();
	// Indexed by DCBulletType, the page in the name-sorted bullet list.
	public int[] bulletPurchaseCount = new int[5];

	public LevelData level = new LevelData();
	public TimeAttackData timeAttackData = new TimeAttackData();
	public DCGameMode recentGameMode;

	public List<SeasonData> seasonList = new List<SeasonData>();
	public int recentSeasonNum;
	public int recentStageNum;

	public string igaworksUserId;
	// 1 guest (new or reset data), 2 signed in.
	public int isGuest = 1;

	// Hot-time windows claimed today, and the US Pacific day they belong to.
	public bool isHotTime1;
	public bool isHotTime2;
	public bool isHotTime3;
	public DateTime pdtDay;

	public int rifleVSTotalReward;
	public int pistolVSTotalReward;

	[NonSerialized]
	public DCAction<int> OnCoinChange = new DCAction<int>();
	[NonSerialized]
	public DCAction<int> OnBucksChange = new DCAction<int>();
	[NonSerialized]
	public DCAction<int> OnBucksRewardCount = new DCAction<int>();

	[JsonIgnore]
	public int Coin
	{
		get { return coin; }
		set { coin = value; OnCoinChange.doAction(coin); }
	}

	[JsonIgnore]
	public int Bucks
	{
		get { return bucks; }
		set { bucks = value; OnBucksChange.doAction(bucks); }
	}

	[JsonIgnore]
	public int BucksRewardCount
	{
		get { return bucksRewardCount; }
		set { bucksRewardCount = value; OnBucksRewardCount.doAction(bucksRewardCount); }
	}

	/// <summary>
	/// Fills in what the saved copy lacks: the id, and the season and stage records for the season
	/// table (with their missions).
	/// </summary>
	public void DataInit()
	{
		GetUID();

		List<SeasonStatic> seasons = ConstData<SeasonStatic>.list;
		for (int s = 0; s < seasons.Count; s++)
		{
			if (seasonList.Count <= s)
				seasonList.Add(new SeasonData());
			List<StageData> stages = seasonList[s].stageList;
			int[] target = seasons[s].targetScore;
			for (int i = 0; i < target.Length; i++)
			{
				if (stages.Count <= i)
					stages.Add(new StageData { stageNum = i, isPlayable = s == 0 && i == 0 });
				stages[i].missionList = new List<MissionData> { new MissionData(0, 1 + i / 10), new MissionData(1, 9), new MissionData(2, target[i] + 10) };
			}
		}
	}

	/// <summary>
	/// -1 for a flag never set.
	/// </summary>
	public int GetFlag(string key)
	{
		int val;
		return flags.TryGetValue(key, out val) ? val : -1;
	}

	public void SetFlag(string key, int val)
	{
		flags[key] = val;
	}

	public void AddCost(DCCostType type, int amount)
	{
		if (type == DCCostType.Coin)
			Coin += amount;
		else
			Bucks += amount;
	}

	public void AddCost(DCCost cost)
	{
		AddCost(cost.type, cost.amount);
	}

	public bool IsExistCost(DCCost cost)
	{
		return (cost.type == DCCostType.Coin ? coin : bucks) >= cost.amount;
	}

	/// <summary>
	/// Spends only when affordable; false leaves the balance untouched.
	/// </summary>
	public bool ConsumeCost(DCCost cost)
	{
		if (!IsExistCost(cost))
			return false;
		AddCost(cost.type, -cost.amount);
		return true;
	}

	/// <summary>
	/// Spends every entry only when all are affordable together; false leaves the balance untouched.
	/// </summary>
	public bool ConsumeCost(DCCost[] costs)
	{
		int coinNeed = 0, bucksNeed = 0;
		foreach (DCCost cost in costs)
		{
			if (cost.type == DCCostType.Coin)
				coinNeed += cost.amount;
			else
				bucksNeed += cost.amount;
		}
		if (coin < coinNeed || bucks < bucksNeed)
			return false;
		AddCost(DCCostType.Coin, -coinNeed);
		AddCost(DCCostType.Bucks, -bucksNeed);
		return true;
	}

	static ItemStatic FindItem(string itemName)
	{
		return ItemStatic.list.Find(i => i.itemName == itemName);
	}

	/// <summary>
	/// Replaces the equipped item of the same type.
	/// </summary>
	public void EquipItem(ItemStatic item)
	{
		equippedItemList.RemoveAll(n => FindItem(n).itemType == item.itemType);
		equippedItemList.Add(item.itemName);
	}

	public string GetEquippedItemOf(DCItemType type)
	{
		return type == DCItemType.Bullet ? GetEquippedBullet() : equippedItemList.Find(n => FindItem(n).itemType == type);
	}

	/// <summary>
	/// Bullets are rounds bought in the shop: the one in use is the last of the shop's list that
	/// has rounds left; null when none has.
	/// </summary>
	string GetEquippedBullet()
	{
		for (int i = ItemStatic.bulletList.Count - 1; i >= 0; i--)
		{
			if (bulletPurchaseCount[i] > 0)
				return ItemStatic.bulletList[i].itemName;
		}
		return null;
	}

	/// <summary>
	/// A shot uses one round of the bullet in use. Using its last round changes the bullet in use,
	/// which the in-game displays hear through OnPlayerStateChangeInGame.
	/// </summary>
	public void UseBullet()
	{
		string bullet = GetEquippedBullet();
		if (bullet != null && --bulletPurchaseCount[ItemStatic.GetBulletIndex(bullet)] == 0)
			DataClass.Instance.OnPlayerStateChangeInGame.doAction();
	}

	public float GetEquippedItemOptionOf(ItemOption.OptionType optionType)
	{
		float sum = 0f;
		List<string> equipped = new List<string>(equippedItemList);
		string bullet = GetEquippedBullet();
		if (bullet != null)
			equipped.Add(bullet);
		foreach (string n in equipped)
		{
			ItemOption option = FindItem(n).itemOption;
			if (option.optionType == optionType)
				sum += option.optionValue;
		}
		return sum;
	}

	/// <summary>
	/// As above, leaving out the gun of the other mode.
	/// </summary>
	public float GetEquippedItemOptionOf(ItemOption.OptionType optionType, DCGameMode mode)
	{
		string other = GetEquippedItemOf(mode == DCGameMode.Rifle ? DCItemType.Pistol : DCItemType.Rifle);
		ItemStatic item = other == null ? null : FindItem(other);
		float skip = item != null && item.itemOption.optionType == optionType ? item.itemOption.optionValue : 0f;
		return GetEquippedItemOptionOf(optionType) - skip;
	}

	/// <summary>
	/// An item is locked while the player owns fewer licenses than its limitLicense.
	/// </summary>
	public bool IsLockedItem(string itemName)
	{
		int licenses = purchasedItemList.FindAll(n => FindItem(n).itemType == DCItemType.License).Count;
		return licenses < FindItem(itemName).limitLicense;
	}

	public List<SeasonData> GetSeasonData()
	{
		return seasonList;
	}

	public int GetRecentSeasonNum()
	{
		return recentSeasonNum;
	}

	public int GetRecentStageNum()
	{
		return recentStageNum;
	}

	/// <summary>
	/// The highest playable stage of the recent season, -1 if none.
	/// </summary>
	public int GetLastPlayableStageNum()
	{
		return seasonList[recentSeasonNum].stageList.FindLastIndex(s => s.isPlayable);
	}

	/// <summary>
	/// The player id; a new guest gets a random 20-character one.
	/// </summary>
	public string GetUID()
	{
		if (string.IsNullOrEmpty(igaworksUserId))
			igaworksUserId = IgaworksHandler.GenerateRandomString(20);
		return igaworksUserId;
	}
}
