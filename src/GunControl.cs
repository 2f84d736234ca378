using UnityEngine;

public class GunControl : MonoBehaviour
{
	public static GunControl Instance;

	public DCGameStyle gameStyle;
	// The two ends of the aim area in world space, from DragToAimPoint.
	public Vector2[] limitArea;

	bool isTouch;
	Vector2 touchPos;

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

	/// <summary>
	/// The player's part of a shot while the aim menu is up: a finger coming down sends TOUCH to
	/// the current FSM, its drag moves the aim anchor by the finger's movement times the
	/// sensitivity (kept inside limitArea), and lifting it sends FIRE. The scope follows the aim.
	/// While the game is paused (a pause dialog or the retry screen is up), touches are not taken.
	/// </summary>
	void Update()
	{
		if (GameControl.pauseDepth > 0)
		{
			isTouch = false;
			return;
		}
		// Without a finger on the screen or just lifted, there is nothing to do (and no search for the aim).
		bool down = Input.touchCount > 0;
		if (!down && !isTouch)
			return;
		TrackingAimPoint aim = FindObjectOfType<TrackingAimPoint>();
		if (aim == null || limitArea == null)
		{
			isTouch = false;
			return;
		}
		GameData gameData = DataClass.Instance.gameData;
		if (down && isTouch)
			MoveAim(aim, Input.GetTouch(0).position - touchPos);
		if (down)
			touchPos = Input.GetTouch(0).position;
		gameData.scopeCam.transform.LookAt(gameData.currentAimpoint1);

		if (down != isTouch)
		{
			isTouch = down;
			GameControl.Instance.currentFsm.SendEvent(down ? "TOUCH" : "FIRE");
		}
	}

	void MoveAim(TrackingAimPoint aim, Vector2 move)
	{
		// The area's ends are points on the camera's near plane (DragToAimPoint), so the anchor is
		// kept between them there, then set back at its own depth.
		Camera cam = aim.cam;
		Vector3 pos = cam.WorldToScreenPoint(aim.anchor.position);
		float depth = pos.z;
		float sensitive = SettingData.Instance.sensitive;
		pos = cam.ScreenToWorldPoint(new Vector3(pos.x + move.x * sensitive, pos.y + move.y * sensitive, cam.nearClipPlane));
		pos.x = Mathf.Clamp(pos.x, Mathf.Min(limitArea[0].x, limitArea[1].x), Mathf.Max(limitArea[0].x, limitArea[1].x));
		pos.y = Mathf.Clamp(pos.y, Mathf.Min(limitArea[0].y, limitArea[1].y), Mathf.Max(limitArea[0].y, limitArea[1].y));
		pos = cam.WorldToScreenPoint(pos);
		pos.z = depth;
		aim.anchor.position = cam.ScreenToWorldPoint(pos);
	}
}
