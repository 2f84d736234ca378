/*
 * A medal-award popup that shows one of several medal materials and a button group chosen by the
 * caller. Init picks the medal, the button tab and whether the next button works. Close runs the
 * callback right away, before the "close" animation plays, unlike the popups that call back in
 * AnimEnd. The back event either closes the popup or sends EXIT_GAME to the current game state
 * machine, depending on the button type.
 */
using UnityEngine;

public class MsgGetMedal : MonoBehaviour, IMenu
{
	const int LAYER_NEUTRAL = 0;
	const int LAYER_CLOSE = 1;
	const int LAYER_OPEN = 2;

	public Renderer medalRenderer;

	/// <summary>
	/// Indexed by medalNum in Init, so that number must be a valid index into this array.
	/// </summary>
	public Material[] medalMat;

	public GameObject prefab;
	public Transform pos;

	private int _stateNum;
	public DCTab btnTab;//0:leave, 1:move next stage,2:exit game
	public UnityEngine.UI.Button nextBtn;

	/// <summary>
	/// Button type from Init. 0 makes the back event close the popup; any other value makes it send
	/// EXIT_GAME.
	/// </summary>
	int _btnGrpState;

	System.Action _callback;

	public void Init(int medalNum, System.Action callback, int btnType)
	{
		_btnGrpState = btnType;
        medalRenderer.sharedMaterial = medalMat[medalNum];
        // Type 0 selects tab 0. Types 1 and 2 both select tab 1.
        btnTab.TabSelect(btnType==0?0:1);
        // The next button works for types 0 and 1 only. Type 2, and any larger value, disables it.
        nextBtn.interactable = btnType < 2;
        _callback = callback;
	}

	public void Open()
	{
		_stateNum = LAYER_OPEN;
		gameObject.SetActive(true);
	}

	public void SoundPop(string name)
	{
		DCUtility.soundPopAtOrigin(name);
	}

	public void Close()
	{
		if (GetMenuState() != LAYER_OPEN) return;
		// The callback fires here, while the state is still open, so it runs before the closing
		// state is set.
		if (_callback != null) _callback();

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
		// Back is ignored unless the popup is open, for both branches.
		if (GetMenuState() != LAYER_OPEN) return;

		if (this._btnGrpState == 0)
		{
			ButtonAct_Close();
		}
		else
		{
			// Leaves through the game's state machine instead of closing this popup.
			GameControl.Instance.currentFsm.SendEvent("EXIT_GAME");
		}
	}
}
