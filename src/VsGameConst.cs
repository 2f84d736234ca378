using System;

[Serializable]
public class VsGameConst
{
	public string id;
	// BGEnvConst id.
	public string bgName;
	public DCCost gameFee;
	public DCCost winnerReward;
	// Zero-based player level that unlocks it.
	public int levelLockNum;
	public DCResourceObject bgSpriteRsc;
}
