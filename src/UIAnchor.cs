using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named parent for menus, found by its object name. The anchor named "UIAnchor" is
/// UIAnchor.anchor; its topAnchor moves down by the banner's height while a banner is
/// placed. screenHeightUnits is the world height the UI camera shows, used to turn the banner's
/// pixels into units.
/// </summary>
public class UIAnchor : MonoBehaviour
{
	public static UIAnchor anchor;

	private static Dictionary<string, UIAnchor> anchors = new Dictionary<string, UIAnchor>();

	public Transform topAnchor;
	public float screenHeightUnits = 10f;

	private Vector3 topStartPos;

	void Awake()
	{
		anchors[name] = this;
		if (name == "UIAnchor")
		{
			anchor = this;
		}
		topStartPos = topAnchor.localPosition;
	}

	public static UIAnchor GetUIAnchor(string anchorName = "UIAnchor")
	{
		return anchors[anchorName];
	}

	public static Transform GetUIAnchorTranform(string anchorName)
	{
		return GetUIAnchor(anchorName).transform;
	}

	public void SetTopOffset()
	{
		float offset = AdmobHandler.Instance.GetBannerViewHeght() * screenHeightUnits / Screen.height;
		topAnchor.localPosition = topStartPos - new Vector3(0f, offset, 0f);
	}

	public void SetTopOffsetZero()
	{
		topAnchor.localPosition = topStartPos;
	}
}
