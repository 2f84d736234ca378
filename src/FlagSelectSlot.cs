/*
 * Each FlagSelectSlot is one entry in a flag list. Init stores the owning object and the flag's
 * enum number, highlights the entry when it matches the saved nation flag code, and loads the flag
 * sprite asynchronously into LoadFlag. UpdateUI re-checks only the highlight, and a press reports
 * the number back to the owner through SendMessage.
 */
using UnityEngine;
using BelvodorEnum;

public class FlagSelectSlot : MonoBehaviour
{
	private GameObject activator;
	public GameObject selectBg;
	public SpriteRenderer flagImage;
    public TextMesh flagText;
	private int flagNum;

	public void Init (GameObject _activator, int num) {
		activator = _activator;
		flagNum = num;
        string flagCodename = ((FlagCodeEnum)flagNum).ToString();
		selectBg.SetActive(flagCodename == SettingData.Instance.nationFlagCode);
        // Enum value 0 shows a dash rather than its upper-cased name.
        if (flagNum == 0)
        {
            flagText.text = "-";
        }
        else
        {
            flagText.text = flagCodename.ToUpper();
        }
        if (flagCodename == "undefined")
        {
            DCResourceAsync.LoadAsync<Sprite>(string.Format("flag/tex-flag-trans"), LoadFlag, "flag");
        }
        else
        {
            DCResourceAsync.LoadAsync<Sprite>(string.Format("flag/tex-flag-{0}", flagCodename), LoadFlag, "flag");
        }
    }

    void LoadFlag(string path, Object spr)
    {
        flagImage.sprite = spr as Sprite;
    }

    public void UpdateUI () {
        string flagCodename = ((FlagCodeEnum)flagNum).ToString();
        selectBg.SetActive(flagCodename == SettingData.Instance.nationFlagCode);
    }
	
	public void ButtonAct_select () {
		activator.SendMessage("SelectFlag", flagNum, SendMessageOptions.DontRequireReceiver);
	}
}
