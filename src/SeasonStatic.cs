using System;
using System.Collections.Generic;

/// <summary>
/// A season's fixed table: one target score per stage and reward tiers per 100 stages.
/// </summary>
[Serializable]
public class SeasonStatic
{
	public string id;
	public int[] targetScore;
	public List<DCCost> clearReward;
	public List<SeasonReward> finalRankReward;
	public List<SeasonReward> firstMedalReward;

	public int GetTargetScore(int stageNum)
	{
		return targetScore[stageNum];
	}
}
