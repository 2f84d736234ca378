/*
 * An unlock notice for a time-attack game, built from that game's constant data, with a
 * caller-chosen button group. Init loads the game's background sprite, writes its localized name
 * into every name label, and sets up the buttons the same way as the medal and level-up messages.
 * Close plays the "close" animation only from the open state. AnimEnd runs the callback before
 * destroying the object. PopPtc takes an index, so several effects can be placed at different
 * anchors.
 */
using UnityEngine;

public class MsgUnlockTimeAttack : MonoBehaviour, IMenu
{
    const int LAYER_NEUTRAL = 0;
    const int LAYER_CLOSE = 1;
    const int LAYER_OPEN = 2;

    public SpriteRenderer timeAttackSpr;

    public TextMesh[] gameNameText;

    /// <summary>
    /// Works in pairs with pos: PopPtc uses the same index in both arrays, so they must be the same
    /// length where it is called.
    /// </summary>
    public GameObject[] prefab;
    public Transform[] pos;

    private int _stateNum;

    public DCTab btnTab;//0:leave, 1:move next stage,2:exit game
    public UnityEngine.UI.Button nextBtn;
    /// <summary>
    /// Button type from Init. 0 makes the back event close the popup; any other value sends
    /// EXIT_GAME.
    /// </summary>
    private int _btnGrpState;
    System.Action _callback;
    public void Init(int gameNum, System.Action callback, int btnType)
    {
        _btnGrpState = btnType;
        // Type 0 selects tab 0. Types 1 and 2 select tab 1.
        btnTab.TabSelect(btnType==0?0:1);
        // The next button works for types 0 and 1 only.
        nextBtn.interactable = btnType < 2;
        // gameNum must be a valid index into the time-attack constant list.
        var consts = ConstData<TimeAttackConst>.list[gameNum];
        timeAttackSpr.sprite = consts.bgSpriteRsc.Load<Sprite>();

        // Every label gets the same localized game name.
        for (int i = 0; i < gameNameText.Length; i++)
        {
            gameNameText[i].text = Localization.Get(consts.gameName);
        }
        _callback=callback;        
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

    public void PopPtc(int num)
    {
        // num must be a valid index into both prefab and pos.
        var effect = GameObject.Instantiate<GameObject>(prefab[num]).transform;
        var anchor = UIAnchor.GetUIAnchor("UIAnchor").transform;
        effect.SetParent(anchor);
        effect.position = pos[num].position;
        effect.localScale = pos[num].localScale;
        effect.rotation = Quaternion.identity;
    }

    public void ButtonAct_Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        MenuProvider.Instance.DestroyMenu(this.transform);
    }

    public void AnimEnd()
    {
        _stateNum = LAYER_NEUTRAL;
        // Runs before Destroy. A null callback is skipped.
        if (_callback != null) _callback();
        GameObject.Destroy(this.gameObject);
    }

    void BackEvent()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        // Back closes the popup only for type 0. Other types leave the game through the state
        // machine.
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
