using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The boot scene's component. Its Awake marks the game as started and loads the main scene; the
/// scene-load flag stays set until the main scene's GameControl is up.
/// </summary>
public class StartFlag : MonoBehaviour
{
	public static bool isStart = false;
	public static bool _isSceneLoad = false;

	public string mainSceneName = "main";

	void Awake()
	{
		isStart = true;
		_isSceneLoad = true;
		DontDestroyOnLoad(gameObject);
		SceneManager.LoadScene(mainSceneName);
	}

	void Start()
	{
		StartCoroutine(WaitSceneUp());
	}

	IEnumerator WaitSceneUp()
	{
		while (GameControl.Instance == null)
			yield return null;
		_isSceneLoad = false;
	}
}
