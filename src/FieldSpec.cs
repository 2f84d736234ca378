using UnityEngine;

/// <summary>
/// The shooting field: where characters and targets spawn, and the field cameras.
/// </summary>
public class FieldSpec : MonoBehaviour
{
	public static FieldSpec Instance;

	public Transform charPoint;
	public Transform chat1stPoint;
	public Transform targetPoint;

	// Cameras switched by ActiveFieldCam; the main and scope cameras are handed to GameData.
	public GameObject[] fieldCams;
	public Camera mainCam;
	public Camera scopeCam;

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}

	void Start()
	{
		if (Instance != this)
			return;
		GameData gameData = DataClass.Instance.gameData;
		gameData.mainCam = mainCam;
		gameData.scopeCam = scopeCam;
	}

	/// <summary>
	/// Turns on field camera camNum and every other one off; -1 (or any number out of range)
	/// turns them all off.
	/// </summary>
	public void ActiveFieldCam(int camNum)
	{
		for (int i = 0; i < fieldCams.Length; ++i)
		{
			fieldCams[i].SetActive(i == camNum);
		}
	}
}
