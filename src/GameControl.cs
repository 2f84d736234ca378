/*
 * Persistent singleton that runs the app's PlayMaker FSMs as a stack of FsmEntity clones parented
 * under itself, with currentFsm tracking the top one. PushFsmEntity and PopFsmEntity clear menus,
 * replace or remove stack entries and steer the FSM left on top; PMPushFSM and PMPopFSM call them
 * from FSM states. The same object handles the back key, the exit and in-game pause dialogues,
 * nested time-scale pausing through the static pauseDepth and backupTimeScale, and deferred URL
 * opening. Awake must build the prefab dictionary before the first push.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;

public class GameControl : MonoBehaviour 
{
    public static GameControl Instance = null; // 싱글턴
    

    /// <summary>
    /// Keyed by prefab GameObject name; filled from fsmEntityPrefabs by PrepareFsmEntity.
    /// </summary>
    public Dictionary<string, FsmEntity> fsmEntityPrefabDict; // 등록된 fsm 딕셔너리
    public List<FsmEntity> fsmEntityPrefabs; // 등록된 fsm
    
    /// <summary>
    /// Follows the top entity's FSM after each push and pop; null once the stack is empty.
    /// </summary>
    public PlayMakerFSM currentFsm; // 실행중인 fsm
    
    public Stack<FsmEntity> fsmStack; // fsm 쌓이는 스택
    public DCAction OnLevelLoadEnd; // 레벨 로드 완료 액션

	public bool _enableInGamePause = false;
    
	[HideInInspector]
	public bool exitMenuIsPop = false;

	[HideInInspector]
	public int screenWidth;
	[HideInInspector]
	public int screenHeight;

	public bool boostMenuIsPop = false;
	
	/// <summary>
	/// Counts nested PauseGame calls; backupTimeScale keeps the time scale seen at the first one.
	/// </summary>
	public static int pauseDepth;
	
	public static float backupTimeScale;

	[HideInInspector]
	public Transform exitDlg;


    void Awake ()
	{
		exitMenuIsPop = false;
		// A second copy, or any copy while StartFlag.isStart is false, destroys itself; only the
		// first survives scene loads.
		if (Instance != null || !StartFlag.isStart) 
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			// The dictionary must exist before the push, which also needs fsmEntityPrefabs to hold
			// at least one entry.
			PrepareFsmEntity();
			
			//push session fsm entity
			PushFsmEntity(fsmEntityPrefabs[0].name);
			Screen.sleepTimeout = -1; // 화면 안꺼지게
			screenWidth = Screen.width;
			screenHeight = Screen.height;
		}
	}
    public  void PushFsmEntity(string fsmEntityName)
    {
        // 1. fsm이 생성되어 있는 스택을 체크하여 
		if(fsmStack == null)
		{
			fsmStack = new Stack<FsmEntity>();
		}
        
        FsmEntity fsmEntity;
        // Registered prefabs take precedence; any other name is loaded from Resources, so name X
        // becomes path "fsm/X".
        if (fsmEntityPrefabDict.ContainsKey(fsmEntityName))
        {
            fsmEntity = fsmEntityPrefabDict[fsmEntityName];
        }
        else // fsm가 존재하지 않으면 리소스 폴더에서 퓤블릭 fsm 로드
        {
            GameObject fsmFrefab = Resources.Load<GameObject>(string.Format("fsm/{0}",fsmEntityName));
            if (fsmFrefab == null)
            {
                DCLog.Log("no fsm in resource : " + fsmEntityName);
                // A missing prefab is logged and leaves the stack and currentFsm unchanged.
                return;
            }
            fsmEntity = fsmFrefab.GetComponent<FsmEntity>();
        }
        // 2. 새로운 fsm 레이어 높이 보다 우의 fsm를 정리후 
        int newLayerNum = fsmEntity.layerNum;
        if(MenuProvider.Instance != null)
		{

			List<string> exclusiveMenus;
			
			// On an empty stack the new entity's whole list is passed; otherwise the intersection,
			// so a top list {A,B} and a new list {B,C} pass {B}.
			if(fsmStack.Count == 0)
			{
				exclusiveMenus = fsmEntity.staticMenuNames;
			}
			else
			{
				exclusiveMenus = fsmStack.Peek().staticMenuNames.Intersect(fsmEntity.staticMenuNames).ToList();
			}  
			
			MenuProvider.Instance.ClearAllActiveMenu(false, exclusiveMenus);
		}
		
        // Equal layers are replaced too: layers [0,1,2] with a new layer 1 pop 2 and 1, then the
        // push leaves [0,1].
        while (fsmStack.Count > 0 && fsmStack.Peek().layerNum >= newLayerNum)
        {
            FsmEntity temp = fsmStack.Pop();
            temp.DestroyFsmObj();
        }

        // 3. 새로운 fsm 객체를 생성 - > 이때 fsm는 이전 fsm와 겹치지 않는 메뉴로 생성됨
        //    고로 이전 fsm의 모든 매뉴를 정리 할 수 있음.
        FsmEntity newEntity = fsmEntity.InstaceFsmObj(transform);
        // 4. fsm를 스택에 저장
        fsmStack.Push(newEntity); 
        // The clone sits under this DontDestroyOnLoad object, so it persists across scene loads
        // with it.
        currentFsm = newEntity.fsm;
    }

    public  void PopFsmEntity(string eventName=null)
    {
		// 1. fsm 스택의 어떤 fsm가 생성 되어 있으면
		if(fsmStack == null)
		{
			fsmStack = new Stack<FsmEntity>();
		}
        // Popping an empty stack does nothing.
        if (fsmStack.Count <= 0)
            return;
 
        // 1.스택에서 fsm 제거 및 삭제
        FsmEntity oldFsmEntity = fsmStack.Pop();
		if(MenuProvider.Instance != null)
		{
			List<string> exclusiveMenus;
			
			if(fsmStack.Count == 0)
			{
				exclusiveMenus = oldFsmEntity.staticMenuNames;
			}
			else
			{
				// The intersection is taken between the new top and the removed entity, mirroring
				// the push.
				exclusiveMenus = fsmStack.Peek().staticMenuNames.Intersect(oldFsmEntity.staticMenuNames).ToList();
			}          
			MenuProvider.Instance.ClearAllActiveMenu(false, exclusiveMenus);
		}
        
        oldFsmEntity.DestroyFsmObj();

        if (fsmStack.Count > 0)
        {
            currentFsm = fsmStack.Peek().fsm;
            // 종료 이벤트가 없으면 previous state로 이동
            if (String.IsNullOrEmpty(eventName))
            {
                foreach (var trans in currentFsm.Fsm.ActiveState.Transitions)
                {
                    if (trans.EventName == "BACK")
                    {
                        currentFsm.SendEvent("BACK");
                        return;
                    }
                }
               currentFsm.Fsm.GotoPreviousState();
            }
            // 이벤트이름 있으면 이벤트전송.
            else
            {
                currentFsm.SendEvent(eventName);
            }
        }
        else
        {
            currentFsm = null;
        }
    }

    public void PrepareFsmEntity()
    {
        if (fsmEntityPrefabDict == null)
            fsmEntityPrefabDict = new Dictionary<string, FsmEntity>();
        for ( int i = 0; i < fsmEntityPrefabs.Count; i++)
        {
            // Duplicate names keep the first prefab in the list.
            if (!fsmEntityPrefabDict.ContainsKey(fsmEntityPrefabs[i].name))
                fsmEntityPrefabDict.Add(fsmEntityPrefabs[i].name, fsmEntityPrefabs[i]);
        }
    }

    /// <summary>
    /// Every pop but the last uncovers an entity and runs the BACK or previous-state step on it,
    /// then the bottom FSM receives eventName.
    /// </summary>
    public void ReturnToTopFsmAndEvent(string eventName)
    {
		if(fsmStack == null)
		{
			fsmStack = new Stack<FsmEntity>();
		}
        if( fsmStack.Count <= 0)
            return;
        // 1.짜투리 fsm pop
        while (fsmStack.Count > 1)
            PopFsmEntity();
        // 2. 최상위 fsm이벤트 전송
        currentFsm.SendEvent(eventName);
    }

    
    public static void PauseGame()
    {

        // Example: timeScale 1, two pauses give depth 2 and scale 0; the first resume leaves scale
        // 0, the second restores 1.
        if (pauseDepth == 0)
        {
            backupTimeScale = Time.timeScale;
        }

        pauseDepth++;

        Time.timeScale = 0;
    }
    
    public static void ResumeGame()
    {
        pauseDepth--;

        if (pauseDepth < 0)
        {
            // Extra resumes clamp the depth at 0 and do not push it negative.
            pauseDepth = 0;
        }

        if (pauseDepth <= 0)
        {
            // A stored scale of 0 restores 1, so the game never stays frozen after the last
            // resume.
            Time.timeScale = backupTimeScale == 0 ? 1 : backupTimeScale;
        }
    }

	public static void ForcedResume()
	{
		// Sets scale 1 directly, leaving pauseDepth and backupTimeScale as they are.
		Time.timeScale = 1;
		DCLog.Log("ForcedResume_Time.timeScale = " + Time.timeScale);
	}

	// back event에 대한 처리 
    public void BackEventProc()
    {
        // The back key is ignored while a full-screen ad is shown.
        if (DataClass.Instance.gameData.isFullScreenAdsDisplayed)
            return;
        GameObject backObject = MenuProvider.GetTopMenuHasTag();
		Debug.Log("back : " + (backObject != null ? backObject.tag : "null"));
        if (backObject != null )
        {
            // The tag on the top tagged menu picks the reaction; untagged or unknown tags do
            // nothing.
            switch (backObject.tag)
            {
                // 뒤로가기 눌러도 아무 동작 안함
                case "UIDontBack":
                    backObject.gameObject.SendMessage("BackEvent", SendMessageOptions.DontRequireReceiver);
                    break;
                case "UIBackable":
                    currentFsm.SendEvent("BACK");
                    break;
                case "UIOverlap":
                    MenuProvider.Instance.PeelMenu(backObject.name);
                    break;
                case "UIInstance":
					
					// Sends ButtonActSelect with 1 to the menu if it has a receiver, then removes
					// the menu.
					backObject.SendMessage("ButtonActSelect",1, SendMessageOptions.DontRequireReceiver);
                    MenuProvider.Instance.DestroyMenu(backObject.transform);
                    break;
                case "UICover":
					backObject.SendMessage("ButtonActSelect",1, SendMessageOptions.DontRequireReceiver);
                    MenuProvider.Instance.CloseMenu(backObject.transform);
                    break;
                case "UIBase":
                    PopAppExitDialogue();
                    break;
                default:
                    // fsm에 back 액션이 적용될 경우의 처리 
                    // 현재 기본 fsm에서는 해당되는 fsm가 없음으로. 지정만 해 둠
                    break;
            }
        }
    }
	
	public void PopAppExitDialogue()
	{
		// Guards against stacking exit dialogues; CallbackExit clears the flag on any choice other
		// than 0.
		if(exitMenuIsPop)
			return;

		DCLog.Log("Pop EXIT MENU");
		exitDlg = MenuProvider.Instance.InstanceMenu("MenuDialogueExit","UIAnchor");
		exitDlg.GetComponent<UISimpleDialogue>().Init(CallbackExit);
		exitMenuIsPop = true;
	}
	
	void CallbackExit(int selectNum)
	{
		MenuProvider.Instance.CloseMenu(exitDlg);
		if(selectNum == 0)
		{
			DCLog.Log("EXIT!");
			StartCoroutine(QuitApp());
		}
		else 
			exitMenuIsPop = false;
	}
	
	IEnumerator QuitApp()
	{
		MenuProvider.Instance.OpenMenu("loadingCover");
		// The loading cover gets 0.1 seconds of scaled time before the application quits.
		yield return new WaitForSeconds(0.1f);
		Application.Quit();
	}
	
	void Update()
	{
		// Unity reports the Android back button as Escape; it is ignored while
		// StartFlag._isSceneLoad is set.
		if (Input.GetKeyDown (KeyCode.Escape) && !StartFlag._isSceneLoad ) 
		{
			BackEventProc ();
		}
	}

	// pause 상태일 때..
    void OnApplicationPause(bool pauseStatus) 
	{
		// pauseStatus false means the app is resuming; this runs only when no pause dialogue is
		// open and time is not stopped.
		if( !UIInGamePause.isPause && !pauseStatus && Time.timeScale > 0 )
		{
			// 대전 팝업일때 온라인 데이터 체크용 dlg로 처리
			if ( DataClass.Instance.gameData.gameType == GameData.GameType.vsGame )
			{
				if(_enableInGamePause)
				{
					UIDialogueOneBtn dlg = MenuProvider.Instance.InstanceMenu("MenuDialogueSimple","UIAnchor").GetComponent<UIDialogueOneBtn>();
					// In a versus game a one-button dialogue appears, and button value 1 sends
					// EXIT_GAME.
					dlg.Init(Localization.Get("pause"), Localization.Get("noConnect"), Localization.Get("ok"), (num)=>{if(num == 1)Instance.currentFsm.SendEvent("EXIT_GAME");});
				}
			}
			else
			{
				if(_enableInGamePause)
					PopInGamePause();
			}
		}
    }

	public void PopInGamePause(bool toggle = false)
	{
		// isPause blocks a second dialogue until CallbackSelect clears it.
		if ( UIInGamePause.isPause || DataClass.Instance.gameData.isFullScreenAdsDisplayed)
			return;
		UIDialogue dlg = MenuProvider.Instance.InstanceMenu("MenuDialogue","UIAnchor").GetComponent<UIDialogue>();
		dlg.Init(Localization.Get("exitGame"),Localization.Get("exitGame1"),Localization.Get("yes"),Localization.Get("no"), CallbackSelect);
		UIInGamePause.isPause = true;
	}
	
	public static void CallbackSelect(int selectNum)
	{
		UIInGamePause.isPause = false;
		if(selectNum == 0)
		{
			// Selection 0 sends EXIT_GAME to the top FSM; any other value only closes the pause.
			Instance.currentFsm.SendEvent("EXIT_GAME");
		}
	}
	
	
	public void OpenURL(string url)
	{

			StartCoroutine(WaitURL(url));
	}
	
	IEnumerator WaitURL(string url)
	{
		
		// Opening the URL waits until the end of the frame, run as a coroutine on this persistent
		// object.
		yield return new WaitForEndOfFrame();
		
		Debug.Log("aaa!" + url);
		Application.OpenURL(url);
	}
}
