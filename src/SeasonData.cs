using System;
using System.Collections.Generic;

/// <summary>
/// The player's progress in one season.
/// </summary>
[Serializable]
public class SeasonData
{
	public List<StageData> stageList = new List<StageData>();

	public float GetTotalScore()
	{
		float total = 0f;
		foreach (StageData sd in stageList)
			total += sd.maxScore;
		return total;
	}
}
