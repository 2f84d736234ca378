using UnityEngine;

public class GunControl : MonoBehaviour
{
	public static GunControl Instance;

	public DCGameStyle gameStyle;
	// The two ends of the aim area in world space, from DragToAimPoint.
	public Vector2[] limitArea;

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}

	/// <summary>
	/// A time-attack game always shoots the bonus style; otherwise the mode's own gun is used.
	/// </summary>
	public void SetGameStyle(DCGameMode mode)
	{
		if (DataClass.Instance.gameData.gameType == GameData.GameType.timeAttack)
			gameStyle = DCGameStyle.Bonus;
		else
			gameStyle = mode == DCGameMode.Pistol ? DCGameStyle.Pistol : DCGameStyle.Rifle;
	}

	public void SetLimitArea(Vector2[] area)
	{
		limitArea = area;
	}
}
