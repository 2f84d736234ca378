/*
 * Component on FSM prefabs whose public methods act on shared game state in
 * DataClass.Instance.gameData and on singletons such as FieldSpec, GunControl and MenuProvider:
 * placing characters and targets, choosing which character is shown, playing animations, firing,
 * bullet traces, ads and a review prompt. GameControl clones the prefab through InstaceFsmObj and
 * destroys the clone through DestroyFsmObj as its FSM stack changes. GameInit fills gameData's
 * character objects and outfits, so it must run before SetCharMode, AnimationChar,
 * AnimationChar1st and the methods built on them. ResetTarget keeps the last target id in this
 * instance and reuses the placed target while that id stays the same.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using DG.Tweening;
using System;

/// <summary>
/// FSM 객체 클래스
/// </summary>
public class FsmEntity : MonoBehaviour
{
	/// <summary>
	/// GameControl.PushFsmEntity pops and destroys every stacked entity whose layerNum is greater
	/// than or equal to the new entity's before pushing it.
	/// </summary>
	public int layerNum;// 적재 순서 번호
	public PlayMakerFSM fsm;
	/// <summary>
	/// Passed to MenuProvider.ClearAllActiveMenu on push and pop, intersected with the list of the
	/// entity left on or coming onto the stack.
	/// </summary>
	public System.Collections.Generic.List<string> staticMenuNames;

	public void EnableInGamePause()
	{
		// Read by GameControl.OnApplicationPause to decide whether returning to the app opens a
		// pause dialogue.
		GameControl.Instance._enableInGamePause = true;
	}

	public void	DisableInGamePause()
	{
		GameControl.Instance._enableInGamePause = false;
	}

	public void EnableMoveTarget()
	{
		// Only slot 0, the target root, is used; when it is null the call is skipped.
		GameObject targetObj = DataClass.Instance.gameData.currentTargetObj[0];
		if(targetObj != null)
		{
			targetObj.GetComponent<TargetControl>().EnableMove();
		}
	}

	public void	DisableMoveTarget()
	{
		GameObject targetObj = DataClass.Instance.gameData.currentTargetObj[0];
		if(targetObj != null)
		{
			targetObj.GetComponent<TargetControl>().DisableMove();
		}
	}
	
	public FsmEntity InstaceFsmObj(Transform parent)
	{
		// Clones the GameObject that holds fsm, then returns the FsmEntity found on the clone's
		// root.
		GameObject fsmObj = Instantiate(fsm.gameObject);
		fsmObj.transform.SetParent(parent);
		// Strips Unity's clone suffix, so a prefab named X yields an instance named X and not
		// X(Clone).
		fsmObj.name = fsmObj.name.Replace("(Clone)",string.Empty);
		return fsmObj.GetComponent<FsmEntity>();
	}

	public void DestroyFsmObj()
	{
		Destroy(this.gameObject);
	}
	
	public void GameInit()
	{
		GameData gameData = DataClass.Instance.gameData;
		
		// Both character prefabs depend on the selected game mode; each is filled into its own
		// field point and the results are stored for later calls.
		GameObject charObj = AppData.Instance.GetCharObj(gameData.selectedGameMode);
		GameObject char1stObj = AppData.Instance.GetChar1stObj(gameData.selectedGameMode);
		
		gameData.currentCharObj = FieldSpec.Instance.charPoint.FillObject(charObj).gameObject;
		gameData.current1stCharObj = FieldSpec.Instance.chat1stPoint.FillObject(char1stObj).gameObject;
		gameData.currentCharOutfit = gameData.currentCharObj.GetComponent<CharOutfit>();
		gameData.currentChat1stOutfit = gameData.current1stCharObj.GetComponent<CharOutfit>();
		
		// Starts with currentCharObj shown and current1stCharObj hidden.
		SetCharMode(0);
		
		GunControl.Instance.SetGameStyle(gameData.selectedGameMode);
	}

	public void SetBonusTarget()
	{
		GameData gameData = DataClass.Instance.gameData;
		// Random.Range with int bounds excludes the upper bound, so a cluster array of length 3
		// gives index 0, 1 or 2; only slot 0 is replaced here.
		gameData.currentTargetObj[0] = FieldSpec.Instance.targetPoint.FillObject(AppData.Instance.targetCluster[UnityEngine.Random.Range(0,AppData.Instance.targetCluster.Length)].Load<GameObject>()).gameObject;
	}

	public void BonusTargetStart()
	{
		TargetBonusClusterControl.Instance.TargetStart();
	}

	public void BonusTargetStop()
	{
		TargetBonusClusterControl.Instance.TargetStop();
	}
	
	public void ResetTarget()
	{
		GameData gameData = DataClass.Instance.gameData;

		string targetId = gameData.GetTargetIdForThisTurn();
		TargetConst target = ConstData<TargetConst>.dict[targetId];
		// A new target is loaded only when none is placed or this turn's id differs from the
		// previous call's; otherwise the existing object is just moved.
		if( gameData.currentTargetObj == null || 
		   gameData.currentTargetObj[0] == null ||
		   targetId != oldTargetID )
		{
			gameData.currentTargetObj[0] = FieldSpec.Instance.targetPoint.FillObject(target.targetPrefabRsc.Load<GameObject>("target")).gameObject;
			// Slot 1 holds the first TargetScore found in the target's hierarchy, the root
			// included.
			gameData.currentTargetObj[1] = gameData.currentTargetObj[0].GetComponentsInChildren<TargetScore>()[0].gameObject;
		}
		// oldTargetID starts null, so the first call with a non-null id always loads a target.
		oldTargetID = targetId;

		gameData.currentTargetObj[0].GetComponent<TargetControl>().SetTargetPosition( gameData.GetTargetPosForThisTurn() );
	}

	string oldTargetID;

	/// <summary>
	/// Mode 0 shows currentCharObj, mode 1 shows current1stCharObj, and any other value hides both.
	/// </summary>
	public void SetCharMode(int mode)
	{
		GameData gameData = DataClass.Instance.gameData;
		
		switch(mode)
		{
		case 0:
			gameData.currentCharObj.SetActive(true);
			gameData.current1stCharObj.SetActive(false);
			break;
		case 1:
			gameData.currentCharObj.SetActive(false);
			gameData.current1stCharObj.SetActive(true);
			break;
		default:
			gameData.currentCharObj.SetActive(false);
			gameData.current1stCharObj.SetActive(false);
			break;
		}
	}

	public void ActiveFieldCam(int camNum)
	{
		FieldSpec.Instance.ActiveFieldCam(camNum);
	}
	
	public void GameShotInfo()
	{
		FieldSpec.Instance.ActiveFieldCam(-1);
		// Switches to current1stCharObj, the object whose outfit the aim and shot animations
		// drive.
		SetCharMode(1);
	}
	
	public void GameAimReady()
	{
		AnimationChar1st("idle", 0.5f);
	}
	
	public void GameAim()
	{
		DataClass.Instance.gameData.gamePlayIsConfirmed = true;
		// Confirms play and moves the state to Play if it is not there already.
		if( DataClass.Instance.gameData.gameState != GameData.GameState.Play )
			DataClass.Instance.gameData.gameState = GameData.GameState.Play;
	}

	public void AimAnimation()
	{
		// Rifle and pistol share "aim", bonus uses "aim-2"; any other style plays nothing.
		switch(GunControl.Instance.gameStyle)
		{
		case DCGameStyle.Rifle:
		case DCGameStyle.Pistol:
			AnimationChar1st("aim", 0f);
			break;
			
		case DCGameStyle.Bonus:
			AnimationChar1st("aim-2", 0f);
			break;
		}
	}
	

	
	public void TimeGo()
	{
		MenuProvider.Instance.GetMenu("MenuScoreboard-TimeAttack").GetComponent<BonusTimeUI>().PlayTime();
	}
	
	public void TargetMoveSTART()
	{
		
	}

	public void AimGaugeSTART()
	{
		// A Unity object converts to false when null or destroyed, so without a scope the aim
		// gauge calls are skipped.
		if(DataClass.Instance.gameData.scopeTime)
			DataClass.Instance.gameData.scopeTime.StartAim();

	}

	public void AimGaugeSTOP()
	{
		if(DataClass.Instance.gameData.scopeTime)
			DataClass.Instance.gameData.scopeTime.StopAim();
	}
	
	
	public void AnimationChar(string animName, float crossfade = 0f)
	{
		// A crossfade of 0 plays the state on layer 0 from time 0, restarting it; any other value
		// blends over that duration, as with GameAimReady's 0.5 for "idle".
		if(crossfade == 0f)
		{
			DataClass.Instance.gameData.currentCharOutfit.anim.Play(animName, 0, 0f);
		}
		else
		{
			DataClass.Instance.gameData.currentCharOutfit.anim.CrossFade(animName,crossfade);
		}
	}

	public void AnimationChar1st(string animName, float crossfade = 0f)
	{
		if(crossfade == 0f)
		{
			DataClass.Instance.gameData.currentChat1stOutfit.anim.Play(animName, 0, 0f);
		}
		else
		{
			DataClass.Instance.gameData.currentChat1stOutfit.anim.CrossFade(animName,crossfade);
		}
	}
	
	public void GameFire()
	{
		// Bonus style plays "shot-2" and calls BonusFire; rifle and pistol play "shot" and call
		// Fire; other styles do nothing.
		switch(GunControl.Instance.gameStyle)
		{
		case DCGameStyle.Bonus:
			AnimationChar1st("shot-2", 0f);
			DataClass.Instance.gameData.triggerMachine.BonusFire();
			break;
		case DCGameStyle.Rifle:
		case DCGameStyle.Pistol:
			AnimationChar1st("shot", 0f);
			DataClass.Instance.gameData.triggerMachine.Fire();
			break;
		}
	}

	
	public void TargetNEXT()
	{
	}

	private float CheckHitTarget()
	{
		// With no main camera the result is 0, even though the ray is cast from scopeCam.
		if(DataClass.Instance.gameData.mainCam == null)
			return 0f;

		RaycastHit hit;
		DCGameStyle gameStyle = GunControl.Instance.gameStyle;

		switch(gameStyle)
		{
		case DCGameStyle.Rifle:

			Transform tr = DataClass.Instance.gameData.scopeCam.transform;

			// Rifle only: a ray of length 50 from the scope camera along its forward axis; the
			// score comes from TargetScore at the hit point when the collider is tagged "target",
			// otherwise 0.
			if ( Physics.Raycast(tr.position, tr.forward, out hit, 50) && hit.collider.tag.Equals("target")) 
			{
				return hit.collider.GetComponent<TargetScore>().GetScore(hit.point);
			}
			break;

		case DCGameStyle.Bonus:
			break;
			
		}

		return 0f;
	}

	public void SetBulletTrace()
	{
        string item = DataClass.Instance.userData.GetEquippedItemOf(DCItemType.Bullet);
        GameObject traceObj = null;

        // No equipped bullet item picks a random ordinary trace prefab; any equipped item picks a
        // random special one.
        if (string.IsNullOrEmpty(item))
        {
            traceObj = Instantiate(AppData.Instance.bulletTrace[UnityEngine.Random.Range(0, AppData.Instance.bulletTrace.Length)]);
        }
        else
        {
            traceObj = Instantiate(AppData.Instance.bulletTraceSpecial[UnityEngine.Random.Range(0, AppData.Instance.bulletTraceSpecial.Length)]);
        }

		// The trace and the effect are both placed at the position of BulletMove.CurrentBullet,
		// which must exist when this runs.
		traceObj.transform.position = BulletMove.CurrentBullet.transform.position;
        GameObject effect = Instantiate(AppData.Instance.bulletTraceEffectPrafab);

        effect.transform.position = BulletMove.CurrentBullet.transform.position;
	}

	public void SetBulletTraceEnd()
	{
		BulletTrace.Instance.EndAnim();
	}

	public void DestroyBulletTrace()
	{
		Destroy(BulletTrace.Instance.gameObject);
	}
	
	
	
	
	//////////////////////////////////////////////////////// UI 애니메이션 //////////////////////////////////////////////////////////////////////////////
	
	
	public void GameWin()
	{
		// Switches to field camera 1 and currentCharObj, then restarts the "win" state with no
		// blend.
		FieldSpec.Instance.ActiveFieldCam(1);
		SetCharMode(0);
		AnimationChar("win", 0);
	}
	
	public void GameLose()
	{
		FieldSpec.Instance.ActiveFieldCam(1);
		SetCharMode(0);
		AnimationChar("lose", 0);
	}

	public void ShowBanner()
	{
		AdmobHandler.Instance.ShowBanner();
	}

	public void HideBanner()
	{
		AdmobHandler.Instance.HideBanner();
	}

	public void ShowInterstitial()
	{
		ADSController.EndGameShowAds();
	}

	public void ShowUnCondInterstitial()
	{
		int stageNum = DataClass.Instance.gameData.currentStageData.stageNum;
		// Stages below 3 show no ad; stage 2 returns here, stage 3 calls ShowInterstitial.
		if (stageNum < 3)
		{
			return;
		}

		ADSController.ShowInterstitial();
	}

	public void RequestInterstitial()
	{
		ADSController.RequestAds();
	}

	public void CheckReview()
	{
		if( ! gameObject.activeSelf )
			return;

		int reviewNum = DataClass.Instance.userData.GetFlag("Review");
		// Prompts only while the Review flag is below 3 and at least 5 games are counted; opening
		// the dialogue resets the count to 0.
		if( reviewNum < 3 && ADSController.gameCount >= 5)
		{
			ADSController.gameCount = 0;

			UIDialogue dlg = MenuProvider.Instance.InstanceMenu("MenuDialogueNoPause","UIAnchor").GetComponent<UIDialogue>();

			dlg.Init(Localization.Get("review"), Localization.Get("review02"), Localization.Get("yes"), Localization.Get("no"), (num)=>
			         {
						if(num == 0)
						{
							GameControl.Instance.OpenURL("market://details?id=com.example.shooter");
							// Flag 4 stops further prompts, since 4 is not below 3, and
							// MainFsm.DataInit leaves values of 4 or more untouched.
							DataClass.Instance.userData.SetFlag("Review",4);
						}
						else
						{
							// reviewNum is the value read when the dialogue opened; declining at 2
							// stores 3, which ends prompts until DataInit resets values below 4 to
							// 0.
							reviewNum ++;
							DataClass.Instance.userData.SetFlag("Review", reviewNum);
						}
			         });

		}
	}

	public void CheckContinueGame()
	{
		// Without secondPlay the retry menu opens; with it, this entity's FSM receives LOSE.
		if( ! DataClass.Instance.gameData.secondPlay )
		{
			MenuProvider.Instance.OpenMenu("MenuStageRetry");
		}
		else
		{
			fsm.SendEvent("LOSE");
		}
	}
}
