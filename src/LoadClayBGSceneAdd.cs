using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadClayBGSceneAdd : MonoBehaviour
{
	// bgName.
	public string[] bgName;
	
	// Random select num.
	public static int num = 0;

	//-----------------------------------------------------------------
	// message methods.
	//-----------------------------------------------------------------
	// Awake.
	void Awake()
	{
		// No scene is added unless the game started normally and DataClass exists.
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
		// Throws if num is beyond this bgName array or the name has no BGEnvConst entry.
		Debug.Log (num + " -> " + bgName[num] + " - " + ConstData<BGEnvConst>.list.Count);
		
		BGEnvConst bge = ConstData<BGEnvConst>.dict[bgName[num]];
		
		SceneManager.LoadScene(bge.sceneName, LoadSceneMode.Additive);

		bge.SetupRenderSetting ();
		
		// num is static, so it carries across loads and cycles the backgrounds: with three names
		// 0, 1, 2, 0.
		num++;
		if(num >= bgName.Length)
			num = 0;
	}
	
	// LoadScene.
	IEnumerator LoadScene ()
	{
		// Get BGEnvConst.
		BGEnvConst bge = ConstData<BGEnvConst>.dict[bgName[num]];
		
		// Get async operation.
		AsyncOperation op = SceneManager.LoadSceneAsync(bge.sceneName, LoadSceneMode.Additive);

		// Don't change scene after loading.
		op.allowSceneActivation = false;

		// Check is done.
		while (!op.isDone) {
			// With activation held, progress stops at 0.9 and isDone stays false; allowing
			// activation here lets it finish.
			yield return null;

			// If the operation progress is over 90%.
			if(op.progress >= 0.9f)
				op.allowSceneActivation = true;
		}
		
		// Configure scene
		bge.SetupRenderSetting ();
		
		num++;
		if(num >= bgName.Length)
			num = 0;
	}
}
