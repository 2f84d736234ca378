/*
 * On Awake, once StartFlag.isStart is set and DataClass exists, additively loads the background
 * scene named by the current time-attack constants and applies its render settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadTimeAttackBGAdd : MonoBehaviour
{
	//-----------------------------------------------------------------
	// message methods.
	//-----------------------------------------------------------------
	// Awake.
	void Awake()
	{
		if (!StartFlag.isStart || DataClass.Instance == null)
			return;
		
		// Load scene immedietly.
		LoadSceneImmedietly ();
	}
	
	//-----------------------------------------------------------------
	// methods.
	//-----------------------------------------------------------------
	// LoadSceneImmedietly.
	void LoadSceneImmedietly ()
	{
		TimeAttackConst tatc = DataClass.Instance.gameData.currentTimeAttackConst;
		
		// The background name must be a key of ConstData<BGEnvConst>.dict, or the lookup throws.
		BGEnvConst bge = ConstData<BGEnvConst>.dict[tatc.bgName];
		SceneManager.LoadScene(bge.sceneName, LoadSceneMode.Additive);

		// Configure scene.
		bge.SetupRenderSetting ();
	}
}
