using UnityEngine;

/// <summary>
/// Hot-time reward dialog for window 1-3. Choosing 0 grants rewardBucks, marks the window claimed,
/// saves and shows MsgGetHotTimeBucks; any other choice leaves the window unclaimed.
/// </summary>
public class UIDialogueGetHotTimeReward : UISimpleDialogue
{
	public int rewardBucks = 50;

	private int _window;

	public void Init(int window)
	{
		_window = window;
		Init(Claim);
	}

	void Claim(int selectNum)
	{
		if (selectNum != 0)
		{
			return;
		}

		UserData userData = DataClass.Instance.userData;
		userData.AddCost(DCCostType.Bucks, rewardBucks);
		switch (_window)
		{
			case 1: userData.isHotTime1 = true; break;
			case 2: userData.isHotTime2 = true; break;
			case 3: userData.isHotTime3 = true; break;
		}
		DataClass.Instance.SaveUserData();

		MenuProvider.Instance.InstanceMenu("MsgGetHotTimeBucks", "UIAnchor").GetComponent<MsgGetHotTimeBucks>().Init(rewardBucks, null);
	}
}
