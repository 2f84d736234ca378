using System;

[Serializable]
public class TimeAttackConst
{
	public string id;
	// Localization key.
	public string gameName;
	// BGEnvConst id.
	public string bgName;
	public float fullTime;
	// Zero-based stage that unlocks it.
	public int stageLockNum;
	public DCResourceObject bgSpriteRsc;

	public static int GetIndex(string id)
	{
		return ConstData<TimeAttackConst>.list.FindIndex(c => c.id == id);
	}
}
