/*
 * Shows a message about unlocking a versus game and tracks its lifecycle in _stateNum: 2 while
 * open, 1 while the close animation plays, and 0 once it has ended. Init must run before Open to
 * set the background, the level label, the button layout and the callback. Close and the back
 * action are ignored unless the menu is open. AnimEnd finishes the close by running the callback
 * and destroying the object.
 */
using UnityEngine;
using System;

public class MsgUnlockVsGame : MonoBehaviour, IMenu
{

	public SpriteRenderer vsSprite;
	public TextMesh[] gameNameText;

	public GameObject[] prefab;
	public Transform[] pos;

	private int _stateNum;

	private int _btnGrpState;
	public DCTab btnTab;

	public UnityEngine.UI.Button nextBtn;

	private Action _callback;

	public void Init(int gameNum, Action callback, int btnType)
	{
		_btnGrpState = btnType;
		// btnType 0 selects tab 0 and any other value selects tab 1. Only types 0 and 1 leave the
		// next button interactable.
		btnTab.TabSelect(btnType == 0 ? 0 : 1);

		nextBtn.interactable = btnType < 2;
		var info = ConstData<VsGameConst>.list[gameNum];
		vsSprite.sprite = info.bgSpriteRsc.Load<Sprite>();
		for (int i = 0; i < gameNameText.Length; ++i)
		{
			// The level is shown one-based, so a levelLockNum of 4 is displayed as level 5.
			gameNameText[i].text = string.Format("{0} {1}", Localization.Get("level"), info.levelLockNum + 1);
		}

		_callback = callback;
	}

	public void Open()
	{
		_stateNum = 2;
		gameObject.SetActive(true);
	}

	public void SoundPop(string name)
	{
		DCUtility.soundPopAtOrigin(name, false);
	}

	public void Close()
	{
		if (GetMenuState() != 2)
			return;

		_stateNum = 1;
		GetComponent<Animator>().Play("close", 0, 0f);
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
		// Spawns effect prefab num under the shared UI anchor and copies the position and scale of
		// the marker with the same index, so prefab and pos must line up.
		Transform effect = Instantiate(prefab[num]).transform;
		Transform anchor = UIAnchor.GetUIAnchor ("UIAnchor").transform;
		effect.SetParent (anchor);
		effect.position = pos [num].position;
		effect.localScale = pos [num].localScale;
		effect.rotation = Quaternion.identity;
	}

	public void ButtonAct_Close()
	{
		if (GetMenuState() != 2)
			return;
		
		MenuProvider.Instance.DestroyMenu(transform);
	}

	public void AnimEnd()
	{
		// The callback runs before the object is destroyed.
		_stateNum = 0;

		if (_callback != null)
			_callback();
		Destroy(gameObject);
	}

	private void BackEvent()
	{
		if (GetMenuState() != 2)
			return;
		
		// Button group 0 simply closes the menu. Every other group makes back leave the game
		// through the state machine.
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
