using System;

/// <summary>
/// One reward tier: val[0] to val[2] are third to first place.
/// </summary>
[Serializable]
public class SeasonReward
{
	public DCCost[] val;
}
