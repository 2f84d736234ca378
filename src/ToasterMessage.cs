using UnityEngine;

/// <summary>
/// Shows one toast at a time under "UIAnchor": the "MsgSimpleText" menu for text and the
/// "ImgMsgText" menu for an image with text. A new toast replaces the previous one, and each
/// lasts showTime seconds of real time, so toasts also leave while the game is paused.
/// </summary>
public class ToasterMessage : MonoBehaviour
{
	public static ToasterMessage Instance;

	public float showTime = 2f;

	private GameObject current;
	private float endTime;

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	public void SetSimpleMessage(string msg, string sound)
	{
		Show("MsgSimpleText").GetComponent<MsgSimpleText>().Init(msg, sound);
	}

	public void SetImageMessage(Sprite spr, string msg, string sound)
	{
		Show("ImgMsgText").GetComponent<ImgMsgText>().Init(spr, msg, sound);
	}

	Transform Show(string menuName)
	{
		Hide();
		// Kept out of the active menu list, so toasts never take the back key or get cleared
		// with the screen's menus.
		Transform toast = MenuProvider.Instance.InstanceAndDontAssignMenu(menuName, "UIAnchor");
		current = toast.gameObject;
		endTime = Time.realtimeSinceStartup + showTime;
		return toast;
	}

	void Hide()
	{
		if (current != null)
		{
			Destroy(current);
		}
		current = null;
	}

	void Update()
	{
		if (current != null && Time.realtimeSinceStartup >= endTime)
		{
			Hide();
		}
	}
}
