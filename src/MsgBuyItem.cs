/*
 * A purchase-confirmation popup that shows the localized item name and a showcase model, then runs
 * a caller-supplied action when it is torn down. Init fills the text and model, and Open marks the
 * popup open. Closing only works from the open state and goes through either the "close" animation
 * or MenuProvider.DestroyMenu. AnimEnd runs the stored callback before destroying the object, so
 * the caller is notified only if AnimEnd runs.
 */
using UnityEngine;

public class MsgBuyItem : MonoBehaviour, IMenu
{
    const int LAYER_NEUTRAL = 0;
    const int LAYER_CLOSE = 1;
    const int LAYER_OPEN = 2;

    public Transform modelAnchor;

    public GameObject prefab;
    public Transform pos;

    public TextMesh msgText;

    private int _stateNum;

    private System.Action _callback;

    public void Init(ItemStatic item, System.Action callback)
    {
        // The localized "itemBuy" string is a format pattern with one slot, filled with the
        // localized item name.
        msgText.text = string.Format(Localization.Get("itemBuy"), Localization.Get(item.itemName));
        // Loads the item's showcase prefab and puts it into modelAnchor.
        modelAnchor.FillObject(item.showcasePrefabRsc.Load<GameObject>());
        _callback = callback;
    }

    public void Open()
    {
        _stateNum = LAYER_OPEN;
        gameObject.SetActive(true);
    }


    public void Close()
    {
        // Any state other than open, including neutral before Open, ignores the request.
        if (GetMenuState() != LAYER_OPEN) return;
        _stateNum = LAYER_CLOSE;

        this.GetComponent<Animator>().Play("close", 0, 0);
    }

    public void SoundPop(string name)
    {
        DCUtility.soundPopAtOrigin(name);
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

    public void ButtonAct_Close()
    {
        if (GetMenuState() != LAYER_OPEN) return;
        // Closing is handed to MenuProvider instead of playing the animation here. The same
        // open-state guard applies.
        MenuProvider.Instance.DestroyMenu(this.transform);
    }

    public void AnimEnd()
    {
        _stateNum = LAYER_NEUTRAL;
        // A null callback is allowed and skipped.
        if (_callback != null) _callback();
        GameObject.Destroy(this.gameObject);
    }

    void BackEvent()
    {
        ButtonAct_Close();
    }
}
