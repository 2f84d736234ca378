using System;
using System.Collections.Generic;

/// <summary>
/// The player's record of one stage. The missions come from the season table and are not saved.
/// </summary>
[Serializable]
public class StageData
{
	// Zero-based.
	public int stageNum;
	public float maxScore;
	// 0 until a medal is won.
	public int finalRank;
	public bool isPlayable;
	public bool[] missionClearFlag = new bool[3];

	[NonSerialized]
	public List<MissionData> missionList;
}
