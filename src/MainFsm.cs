/*
 * FSM hooks for data setup, the review flag, hot time reward dialogues, leaderboard cache reset
 * and the banner.
 */
using UnityEngine;

public class MainFsm : MonoBehaviour 
{
		public void DataInit()
		{
				DataClass.Instance.DataInit ();
				// Flag values below 4 return to 0, so declined review prompts start over; 4,
				// stored after accepting the review, stays.
				if (DataClass.Instance.userData.GetFlag("Review") < 4)
					DataClass.Instance.userData.SetFlag ("Review", 0);
		}

        public void CheckHotTime()
        {
            HotTimeManager.CheckHotTime(
                (num) =>
                {
                    // 0 means no open window; 1 to 3 opens the reward dialogue for that window.
                    if (num > 0)
                    {
                        UIDialogueGetHotTimeReward dlg = MenuProvider.Instance.InstanceMenu("MenuDialogueGetHotTimeReward", "UIAnchor").GetComponent<UIDialogueGetHotTimeReward>();
                        dlg.Init(num);
                    }
                }
            );
        }


    public void ShowNotice()
    {
        IgaworksHandler.Instance.ShowPopupNoti();	// post notice

		// 바뀌면 로딩 되도록 캐쉬 데이타 제거
		DataClass.Instance.gameData.loadeLeaderboard1 = 0;
		DataClass.Instance.gameData.loadeLeaderboard2 = 0;
		DataClass.Instance.gameData.loadeLeaderboard3 = 0;
		UISimpleRank.rankCache[0] = 0;
		UISimpleRank.rankCache[1] = 0;
		UISimpleRank.rankCache[2] = 0;
    }

	public void ShowBanner()
	{
		AdmobHandler.Instance.ShowBanner();
	}
	
	public void HideBanner()
	{
		AdmobHandler.Instance.HideBanner();
	}
}
