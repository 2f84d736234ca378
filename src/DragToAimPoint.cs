/*
 * Each time the component is enabled, the two pointer transforms are projected onto the UI
 * camera's near clip plane, and the resulting pair is passed to GunControl as the aim limit area.
 */
using UnityEngine;

public class DragToAimPoint : MonoBehaviour
{
	public RectTransform[] pointer;
	public Camera cam;

	void Awake () {
		cam = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
	}

	void OnEnable () {
		Vector2[] limitArea = new Vector2[2];
		limitArea[0] = GetPosition(pointer[0].position);
		limitArea[1] = GetPosition(pointer[1].position);
		GunControl.Instance.SetLimitArea(limitArea);
	}

	Vector2 GetPosition (Vector3 pos) {
		Vector3 screenPos = cam.WorldToScreenPoint(pos);
		screenPos.z = cam.nearClipPlane;
		return cam.ScreenToWorldPoint(screenPos);
	}
}
