using System;
using Newtonsoft.Json;

/// <summary>
/// The player's zero-based level and the exp gathered within it.
/// </summary>
[Serializable]
public class LevelData
{
	const int MAX_LEVEL = 49;

	[JsonProperty]
	int level;
	[JsonProperty]
	int exp;

	[NonSerialized]
	public DCAction<int> OnExpChange = new DCAction<int>();
	// (new level, levels gained)
	[NonSerialized]
	public DCAction<int, int> OnLevelChange = new DCAction<int, int>();

	[JsonIgnore]
	public int Level
	{
		get { return level; }
	}

	[JsonIgnore]
	public int Exp
	{
		get { return exp; }
	}

	public int GetMaxLevel()
	{
		return MAX_LEVEL;
	}

	/// <summary>
	/// Exp needed to leave the given level (-1 = the current one): 100 at level 0, 50 more per level.
	/// </summary>
	public int GetRequireExpForLevel(int level = -1)
	{
		if (level < 0)
			level = this.level;
		return 100 + 50 * level;
	}

	/// <summary>
	/// Carries the rest over through as many levels as it fills; at the max level exp stays 0.
	/// </summary>
	public void AddExp(int amount)
	{
		int oldLevel = level;
		exp += amount;
		while (level < MAX_LEVEL && exp >= GetRequireExpForLevel())
		{
			exp -= GetRequireExpForLevel();
			level++;
		}
		if (level >= MAX_LEVEL)
			exp = 0;
		OnExpChange.doAction(exp);
		if (level > oldLevel)
			OnLevelChange.doAction(level, level - oldLevel);
	}
}
