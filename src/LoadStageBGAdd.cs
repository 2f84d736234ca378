/*
 * On Awake, once StartFlag.isStart is set and DataClass exists, additively loads the background
 * scene for the current stage and applies its render settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadStageBGAdd : MonoBehaviour
{
	// bgName.
	public string[] bgName;
	
	public static int num;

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
		// Each block of ten stages shares a background, cycling through bgName: stage 23 with
		// three names gives 2 % 3 = 2, stage 35 gives 0.
		int bgIndex = (DataClass.Instance.gameData.currentStageData.stageNum / 10) % bgName.Length;
		
		BGEnvConst bge = ConstData<BGEnvConst>.dict[bgName[bgIndex]];
		
		SceneManager.LoadScene(bge.sceneName, LoadSceneMode.Additive);
		
		bge.SetupRenderSetting ();
	}
}
