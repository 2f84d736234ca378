/*
 * Moves a world aim target to follow an on-screen anchor and turns the character's gun toward it.
 * Awake finds the gun's "anchor" child, publishes the target as the current aim point and sets the
 * aim images and gauges.
 */
using UnityEngine;

public class TrackingAimPoint : MonoBehaviour {
	
	public RectTransform anchor;
	
	//for PISTOL MODE.
	public GameObject[] gaugeObj;
	
	//for PISTOL MODE.
	public GameObject[] aimImg;
	
	Transform gunTrans;
	
	public Camera cam;
	public Transform target;
	public float depth;
	
	void Awake() {
		gunTrans = DataClass.Instance.gameData.current1stCharObj.transform.Find("anchor");
		DataClass.Instance.gameData.currentAimpoint1 = target;
		
		//for PISTOL MODE.
		if(GunControl.Instance.gameStyle == DCGameStyle.Bonus || DataClass.Instance.gameData.selectedGameMode == DCGameMode.Pistol) {
			aimImg[0].SetActive(false);
			aimImg[1].SetActive(true);
			// Inside the bonus or pistol branch, the gauges and scope timer turn on only for the
			// Pistol game style and are hidden otherwise.
			if(GunControl.Instance.gameStyle == DCGameStyle.Pistol) {
				gaugeObj[0].SetActive(true);
				gaugeObj[1].SetActive(true);
				DataClass.Instance.gameData.scopeTime = gaugeObj[1].GetComponent<ScopeAimTime>();
			}
			else {
				gaugeObj[0].SetActive(false);
				gaugeObj[1].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 screenPoint = cam.WorldToViewportPoint(anchor.position);
		// The anchor's viewport position is re-projected through the main camera at a fixed depth.
		screenPoint.z = depth;
		Vector3 worldPos = DataClass.Instance.gameData.mainCam.ViewportToWorldPoint(screenPoint);
		target.position = worldPos;
		
		// As in ResetPosition, a character without an "anchor" child moves only the target.
		if(gunTrans != null) {
			gunTrans.LookAt(target);
			// Adds a 2-degree tilt about the gun's own x axis after it faces the target.
			gunTrans.transform.Rotate(2.0f, 0f, 0f);
		}
	}
	
	public void ResetPosition () {
		anchor.anchoredPosition = Vector2.zero;
		
		Vector3 screenPoint = cam.WorldToViewportPoint(anchor.position);
		screenPoint.z = depth;
		Vector3 worldPos = DataClass.Instance.gameData.mainCam.ViewportToWorldPoint(screenPoint);
		target.position = worldPos;
		
		if(gunTrans != null) {
			gunTrans.LookAt (target);
			gunTrans.transform.Rotate (2.0f, 0f, 0f);
		}
	}
}
