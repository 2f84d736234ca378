/*
 * Updates the free-bucks timer gauge from the reward count, refreshing on enable and on each count
 * change.
 */
using DC;
using UnityEngine;

public class UIFreeBucksBtn : MonoBehaviour
{
    public UITimeGauge timeGauge;
    public DCTab gaugeTab;

    private void OnEnable()
    {
        DataClass.Instance.userData.OnBucksRewardCount.OnAction += UpdateUI;
        UpdateUI(DataClass.Instance.userData.BucksRewardCount);
    }

    private void OnDisable()
    {
        DataClass.Instance.userData.OnBucksRewardCount.OnAction -= UpdateUI;
    }

    private void UpdateUI(int num)
    {
        var appData = AppData.Instance;
        // From the last tier index onward the gauge tab shows 2; below it, the gauge starts from
        // the last claim time with that tier's wait time.
        if (num >= appData.adRewards.Length)
        {
            gaugeTab.TabSelect(2);
        }
        else
        {
            timeGauge.Init(DataClass.Instance.userData.LastFreeBucksTime, appData.adRewards[num].waitTime);
        }
    }
}
