/*
 * Shows the level, the experience gauge and the profile icon, redrawing everything on enable and
 * on each experience or level change. Subscriptions happen only after StartFlag.isStart is set.
 */
using DC;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerLevel : MonoBehaviour
{
    public TextMesh levelText;
    public TextMesh expText;
    public Image expGauge;
    public Sprite baseIcon;
    public SpriteRenderer profileIcon;

    //-- 게임 시작후 이벤트 추가
    private void OnEnable()
    {
        if (!StartFlag.isStart)
        {
            return;
        }

        var uData = DataClass.Instance.userData;
        uData.level.OnExpChange.OnAction += UpdateExp;
        uData.level.OnLevelChange.OnAction += UpdateLevel;

        UpdateUI();
    }

	private void OnDisable()
    {
        if (!StartFlag.isStart)
        {
            return;
        }

        var uData = DataClass.Instance.userData;
        uData.level.OnExpChange.OnAction -= UpdateExp;
        uData.level.OnLevelChange.OnAction -= UpdateLevel;
    }

    /// <summary>
    /// Both handlers ignore their arguments and redraw the whole view from user data.
    /// </summary>
    void UpdateExp(int num)
    {
        UpdateUI();
    }

    void UpdateLevel(int num, int def)
    {
        UpdateUI();
    }

    //-- 화면 갱신
    private void UpdateUI()
    {
        var uData = DataClass.Instance.userData;
        // Level is shown one higher than the stored value, so stored level 0 reads "LEVEL 1".
        levelText.text = string.Format("<size=18>LEVEL</size> {0}", uData.level.Level + 1);
        // At maximum level no required experience is looked up, and the gauge is shown full.
        if (uData.level.Level >= uData.level.GetMaxLevel())
        {
            expGauge.fillAmount = 1f;
            expText.text = "MAX LEVEL";
        }
        else
        {
            var needForExp = uData.level.GetRequireExpForLevel();
            // Fill is the fraction of the way to the next level: 30 of 120 gives 0.25 and the text
            // "30/120".
            expGauge.fillAmount = (float)uData.level.Exp / (float)needForExp;
            expText.text = string.Format("{0}/{1}", uData.level.Exp, needForExp);
        }
        // An empty avatar URL uses the default "iconProfile" sprite without asking
        // GameServiceManager.
        if(string.IsNullOrEmpty(GameServiceManager.Instance.playerInfo.avatarURL))
        {
            profileIcon.sprite = SpriteProvider.GetSprite("iconProfile");
        }
        else
        {
            profileIcon.sprite = GameServiceManager.Instance.GetProfileIcon(GameServiceManager.Instance.playerInfo.avatarURL, "iconProfile");
        }
    }

}
