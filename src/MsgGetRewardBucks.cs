/*
 * A bucks-reward popup that shows "+N" and calls back when it is destroyed. Init sets the text and
 * callback, and Open marks the popup open. Close plays the "close" animation only from the open
 * state, while the button and back event hand destruction to MenuProvider. SetOldLevel and
 * SetNewLevel can overwrite the same text with the current or next level. AnimEnd runs the
 * callback, if any, before destroying the object.
 */
using UnityEngine;

public class MsgGetRewardBucks : MonoBehaviour, IMenu
{
    const int LAYER_NEUTRAL = 0;
    const int LAYER_CLOSE = 1;
    const int LAYER_OPEN = 2;

    public TextMesh bucksText;

    public GameObject prefab;
    public Transform pos;

    private int _stateNum;
    /// <summary>
    /// Stored only to format the label.
    /// </summary>
    private int _rewardNum;

    private System.Action _callback;

    public void Init(int rewardNum, System.Action callback)
    {
        this._rewardNum = rewardNum;
        // For example, a reward of 100 shows "+100".
        bucksText.text = string.Format("+{0}", this._rewardNum);

        _callback = callback;
    }

    public void SoundPop(string name)
    {
        DCUtility.soundPopAtOrigin(name);
    }

    public void Open()
    {
        _stateNum = LAYER_OPEN;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        _stateNum = LAYER_CLOSE;

        this.GetComponent<Animator>().Play("close", 0, 0);
    }

    public void SwitchState(string stateName)
    {
    }

    public int GetMenuState()
    {
        return _stateNum;
    }

    public void PopPtc()
    {
        var effect = GameObject.Instantiate<GameObject>(prefab).transform;
        var anchor = UIAnchor.GetUIAnchor("UIAnchor").transform;
        effect.SetParent(anchor);
        effect.position = pos.position;
        effect.localScale = pos.localScale;
        effect.rotation = Quaternion.identity;
    }

    public void SetOldLevel()
    {
        // Writes to bucksText, replacing the "+N" label set by Init with the current level number
        // in black.
        bucksText.text = DataClass.Instance.userData.level.Level.ToString();
        bucksText.color = Color.black;
    }

    public void SetNewLevel()
    {
        // Shows the stored level plus one in white. The stored level is not changed.
        bucksText.text = (DataClass.Instance.userData.level.Level + 1).ToString();
        bucksText.color = Color.white;
    }

    public void ButtonAct_Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        // Only acts while open. The popup is destroyed through MenuProvider, not by the local
        // animation.
        MenuProvider.Instance.DestroyMenu(this.transform);
    }

    public void AnimEnd()
    {
        _stateNum = LAYER_NEUTRAL;
        // A null callback is allowed and skipped. It runs before Destroy is requested.
        if (_callback != null) _callback();
        GameObject.Destroy(this.gameObject);
    }

    void BackEvent()
    {
        ButtonAct_Close();
    }
}
