/*
 * A reward popup that shows a bucks amount as "+N" and calls back when it is removed. Init sets
 * the text and callback, and Open marks the popup open. Close plays the "close" animation only
 * from the open state, while the button and back event ask MenuProvider to destroy the menu.
 * AnimEnd resets the state, runs the callback if one was given, and destroys the object.
 */
using UnityEngine;

public class MsgGetHotTimeBucks : MonoBehaviour, IMenu
{
	const int LAYER_NEUTRAL = 0;
	const int LAYER_CLOSE = 1;
	const int LAYER_OPEN = 2;

	public TextMesh bucksText;

	public GameObject prefab;
	public Transform pos;

	private int _stateNum;
	/// <summary>
	/// Kept only to build the label. Nothing else here reads it.
	/// </summary>
	private int _rewardNum;

	System.Action _callback;

	public void Init(int rewardNum, System.Action callback)
	{
		this._rewardNum = rewardNum;
		// For example, a reward of 50 shows "+50".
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
		// Only an open popup can start closing, so repeated calls while the animation plays are
		// ignored.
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

	public void ButtonAct_Close()
	{
		// The same open-state guard as Close. Destruction itself is left to MenuProvider.
		if (GetMenuState() != LAYER_OPEN) return;
		MenuProvider.Instance.DestroyMenu(this.transform);
	}

	public void AnimEnd()
	{
		_stateNum = LAYER_NEUTRAL;
		// Runs before Destroy, so the callback sees this popup still alive.
		if (_callback != null) _callback();
		GameObject.Destroy(this.gameObject);
	}

	void BackEvent()
	{
		ButtonAct_Close();
	}
}
