/*
 * Runs a results menu that reports its state as a number, 2 while open and 1 once closing has
 * begun. Close acts only from the open state and restarts the "close" animation on layer 0. PopPtc
 * spawns an effect on the UI anchor, using the entry at the same index in prefab and pos.
 */
using UnityEngine;

public class MenuStageFinalResult : MonoBehaviour, IMenu {

    public GameObject[] prefab;
    /// <summary>
    /// Paired by index with prefab: pos[num] supplies the world position and local scale for
    /// prefab[num].
    /// </summary>
    public Transform[] pos;

    int _stateNum;

    public void Open()
    {
        this._stateNum = 2;

        gameObject.SetActive(true);
    }
    public void Close()
    {
        // Close acts only when the menu is open (state 2), so repeated calls do not restart the
        // close animation.
        if (this.GetMenuState() != 2)
        { return; }

        this._stateNum = 1;

        GetComponent<Animator>().Play("close", 0, 0);
    }

    public void SwitchState(string stateName)
    {
    }

    public int GetMenuState()
    {
        return this._stateNum;
    }

    public void PopPtc(int num)
    {
        Transform ptc = Object.Instantiate(prefab[num]).transform;
        Transform anchor = UIAnchor.GetUIAnchor("UIAnchor").transform;

        ptc.SetParent(anchor);
        ptc.position = pos[num].position;
        ptc.localScale = pos[num].localScale;
        ptc.rotation = Quaternion.identity;

    }
}
