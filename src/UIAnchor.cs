using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named parent for menus, found by its object name. The anchor named "UIAnchor" (or the first
/// one) is UIAnchor.anchor; its topAnchor moves down by the banner's height while a banner is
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
		if (anchor == null || name == "UIAnchor")
		{
			anchor = this;
		}
		if (topAnchor != null)
		{
			topStartPos = topAnchor.localPosition;
		}
	}

	public static UIAnchor GetUIAnchor(string anchorName = "UIAnchor")
	{
		UIAnchor found;
		if (anchors.TryGetValue(anchorName, out found) && found != null)
		{
			return found;
		}
		return null;
	}

	public static Transform GetUIAnchorTranform(string anchorName)
	{
		UIAnchor found = GetUIAnchor(anchorName);
		return found == null ? null : found.transform;
	}

	public void SetTopOffset()
	{
		if (topAnchor == null || AdmobHandler.Instance == null || Screen.height <= 0)
		{
			return;
		}
		float offset = AdmobHandler.Instance.GetBannerViewHeght() * screenHeightUnits / Screen.height;
		topAnchor.localPosition = topStartPos - new Vector3(0f, offset, 0f);
	}

	public void SetTopOffsetZero()
	{
		if (topAnchor != null)
		{
			topAnchor.localPosition = topStartPos;
		}
	}
}
