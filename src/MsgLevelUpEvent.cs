/*
 * A level-up message with a caller-chosen button group and level text that can show the old or the
 * new level. Init picks the button tab and next-button state from the button type. Close moves to
 * the closing state, runs the callback, then plays the "close" animation, so the caller hears
 * about it when closing starts. The back event closes the popup for button type 0; for any other
 * type it sends EXIT_GAME to the current state machine. AnimEnd only resets the state and destroys
 * the object.
 */
using UnityEngine;

public class MsgLevelUpEvent : MonoBehaviour, IMenu
{
    const int LAYER_NEUTRAL = 0;
    const int LAYER_CLOSE = 1;
    const int LAYER_OPEN = 2;

    public TextMesh levelText;

    public GameObject prefab;
    public Transform pos;

    private int _stateNum;
    public DCTab btnTab;//0:leave, 1:move next stage,2:exit game
    public UnityEngine.UI.Button nextBtn;
    /// <summary>
    /// Button type from Init. 0 means the back event closes this popup, and anything else means
    /// exit the game.
    /// </summary>
    int _btnGrpState;
    System.Action _callback;

    public void SoundPop(string name)
    {
        DCUtility.soundPopAtOrigin(name);
    }

    public void Init(System.Action callback, int btnType)
    {
        _btnGrpState = btnType;
        // Type 0 selects tab 0. Types 1 and 2 share tab 1.
        btnTab.TabSelect(btnType==0?0:1);
        // The next button works for types 0 and 1 only.
        nextBtn.interactable = btnType < 2;
        _callback = callback;
    }

    public void Open()
    {
        _stateNum = LAYER_OPEN;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        // The state changes before the callback runs, so a callback that checks GetMenuState sees
        // the closing state, and a second Close is already blocked.
        _stateNum = LAYER_CLOSE;
        if (_callback != null) _callback();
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
        // Current stored level in black, for the moment before the level rises.
        levelText.text = DataClass.Instance.userData.level.Level.ToString();
        levelText.color = Color.black;
    }

    public void SetNewLevel()
    {
        // Shows the stored level plus one in white. Nothing is saved here.
        levelText.text = (DataClass.Instance.userData.level.Level + 1).ToString();
        levelText.color = Color.white;
    }

    public void ButtonAct_Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        MenuProvider.Instance.DestroyMenu(this.transform);
    }

    public void AnimEnd()
    {
        _stateNum = LAYER_NEUTRAL;
        GameObject.Destroy(this.gameObject);
    }

    void BackEvent()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        // Type 0 behaves like the close button. Types 1 and 2 leave the game.
        if (_btnGrpState == 0)
        {
            ButtonAct_Close();
        }
        else
        {
            GameControl.Instance.currentFsm.SendEvent("EXIT_GAME");
        }
    }
}
