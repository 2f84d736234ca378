/*
 * Drives the versus start screen through three states (start, loading and match complete), chosen
 * by the state names passed to OnStateChange. Each state kills the running tweens, then resets or
 * animates the two profile transforms, the back button and the reward tab. Loading also creates
 * the opponent's CharacterData and sets the game data's versus flags. Opening and closing the menu
 * sets the static HasVsStartUIPop flag, whose setter broadcasts the new value through
 * OnVsStartUIPop.
 */
using DC;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MenuVsStartInfo : MenuAnchorAnim
{
	public static bool _hasVsStartUIPop = false;
	/// <summary>
	/// Every assignment raises OnVsStartUIPop with the new value, even when it is unchanged;
	/// writing the public backing field directly raises nothing.
	/// </summary>
	public static bool HasVsStartUIPop
    {
        get
        {
            return _hasVsStartUIPop;
        }
        set
        {
			_hasVsStartUIPop = value;
			OnVsStartUIPop.doAction(value);
        }
    }

	bool isEnterToVs = false;

	public static DCAction<bool> OnVsStartUIPop = new DCAction<bool>();

	/// <summary>
	/// State index: 0 start, 1 loading, 2 match complete.
	/// </summary>
	public int _infoState = 0;
	public Vector3[] profilePos;
	public Transform[] profileTrans;
	public Vector2[] backBtnPos;
	public RectTransform backBtnTrans;
	public GameObject boostAnchor;
	public DCTab stateTab;
	public DCTab rewardTab;
	public TextMesh rewardText;
	public GameObject overInteract;
	public GameObject matchPtcPrafab;

	public SpriteRenderer playerIconImage;
	public SpriteRenderer vsIconImage;

	//-- 메뉴 열려있음
	public override void OnOpen()
	{
		// State is reset to 0 and StateStart is called directly, because OnStateChange ignores a
		// name that maps to the current state.
		_infoState = 0;

		Debug.Log("vs true");
		HasVsStartUIPop = true;
		isEnterToVs = false;

		rewardText.text = DataClass.Instance.gameData.currentVsGameConst.winnerReward.amount.ToString();
		StateStart();
	}

	//-- 메뉴 닫김
	public override void OnClose()
	{
		Debug.Log("vs false");
		HasVsStartUIPop = false;
	}

	public override void OnStateChange(string stateName)
	{
		// Any unrecognised name maps to 0, the start state.
		int nextState = 0;
		switch (stateName)
		{
			case "start":
				nextState = 0;
				break;
			case "loading":
				nextState = 1;
				break;
			case "matchComplete":
				nextState = 2;
				DCUtility.soundPopAtOrigin("success");
				break;
		}

		// Repeating the current state's name does nothing, so tweens are not restarted; for
		// matchComplete the success sound has already played by this point.
		if (_infoState == nextState) return;

		_infoState = nextState;
		switch (_infoState)
		{
			case 0:
				StateStart();
				break;
			case 1:
				StateLoading();
				break;
			case 2:
				isEnterToVs = true;
				StateMatchComplete();
				break;
		}
	}

	/// <summary>
	/// Stops tweens on both profiles, the reward tab and the back button without completing them,
	/// so an old tween does not overwrite the positions a new state sets.
	/// </summary>
	void KillDOTween()
	{
		profileTrans[0].DOKill(false);
		profileTrans[1].DOKill(false);
		rewardTab.transform.DOKill(false);
		backBtnTrans.DOKill(false);
	}

	void StateStart()
	{
		overInteract.SetActive(false);
		KillDOTween();
		stateTab.TabSelect(0);
		profileTrans[0].localPosition = profilePos[0];
		profileTrans[1].localPosition = profilePos[0];

		profileTrans[0].gameObject.SetActive(true);
		profileTrans[1].gameObject.SetActive(false);

		rewardTab.gameObject.SetActive(false);
		rewardTab.transform.localScale = Vector3.zero;

		backBtnTrans.anchoredPosition = backBtnPos[0];
		backBtnTrans.gameObject.SetActive(true);

		boostAnchor.SetActive(true);

		playerIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(GameServiceManager.Instance.playerInfo.avatarURL, "iconProfile");
		GameServiceManager.Instance.SettingPlayerInfo();
	}

	void StateLoading()
	{
		overInteract.SetActive(true);
		KillDOTween();
		stateTab.TabSelect(1);
		profileTrans[0].gameObject.SetActive(true);
		profileTrans[1].gameObject.SetActive(true);

		profileTrans[0].DOLocalMove(profilePos[1], 0.2f);
		profileTrans[1].DOLocalMove(profilePos[2], 0.2f);
		// The opponent profile spins about Y with no end, adding 90 degrees every 0.2 seconds,
		// until KillDOTween stops it and match complete resets its rotation.
		profileTrans[1].DOLocalRotate(new Vector3(0f, 90f, 0f), 0.2f).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);

		backBtnTrans.DOAnchorPos(backBtnPos[1], 0.2f);

		rewardTab.gameObject.SetActive(true);
		rewardTab.TabSelect(0);
		rewardTab.transform.DOScale(1, 0.3f);

		boostAnchor.SetActive(false);

		// 매치 메이킹 시작
		DataClass.Instance.gameData.vsPlayerData = new CharacterData(true);
		DataClass.Instance.gameData.isVSReady = DataClass.Instance.gameData.vsPlayerData.isBot; // 봇이면 시작하자마자 ready 상태로
		DataClass.Instance.gameData.isVSPlay = true;

		// The opponent's icon is requested only when GameServiceManager doesn't already report
		// having it; StateMatchComplete reads it later.
		if(!GameServiceManager.Instance.IsProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL))
		{
			GameServiceManager.Instance.LoadProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL);
		}
	}
	
	void StateMatchComplete()
	{
		KillDOTween();

		profileTrans[1].localRotation = Quaternion.identity;
		overInteract.SetActive(true);
		var ptc = GameObject.Instantiate(matchPtcPrafab).transform;
		ptc.SetParent(UIAnchor.GetUIAnchor().transform);
		ptc.localScale = Vector3.one;
		ptc.position = profileTrans[1].position;

		stateTab.TabSelect(2);
		rewardTab.TabSelect(1);

		vsIconImage.sprite = GameServiceManager.Instance.GetProfileIcon(DataClass.Instance.gameData.vsPlayerData.avatarURL, "iconProfile2");
	}

	public void ButtonAct_Back()
	{
		if(_infoState != 0)
		{
			return;
		}

		GameControl.Instance.currentFsm.SendEvent("BACK");
	}

	public void ButtonAct_Start()
	{
		var uData = DataClass.Instance.userData;
		var gData = DataClass.Instance.gameData;
		if(uData.IsExistCost(gData.currentVsGameConst.gameFee))
		{
			GameControl.Instance.currentFsm.SendEvent("START");
		}
		else
		{
			NotEnoughCredit.PopNotEnoughDlg(gData.currentVsGameConst.gameFee);
		}
	}
}
