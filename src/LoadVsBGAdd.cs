/*
 * In Awake, when StartFlag.isStart is set and DataClass exists, loads the current versus game's
 * background scene additively, keeping the present scene, and applies its render settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadVsBGAdd : MonoBehaviour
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
		VsGameConst vgc = DataClass.Instance.gameData.currentVsGameConst;
		
		// vgc.bgName must be a key in ConstData<BGEnvConst>.dict; an unknown name throws.
		BGEnvConst bge = ConstData<BGEnvConst>.dict[vgc.bgName];
		SceneManager.LoadScene(bge.sceneName, LoadSceneMode.Additive);

		// Configure scene.
		bge.SetupRenderSetting ();
	}
}
