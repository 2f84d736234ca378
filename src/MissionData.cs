using System;

/// <summary>
/// A stage mission: type 0 perfect shots, 1 a single shot's score, 2 the total score.
/// </summary>
[Serializable]
public class MissionData
{
	public int missionType;
	public int missionValue;

	public MissionData(int missionType, int missionValue)
	{
		this.missionType = missionType;
		this.missionValue = missionValue;
	}

	public string GetMissionString()
	{
		return string.Format(Localization.Get("mission" + missionType), missionValue);
	}
}
