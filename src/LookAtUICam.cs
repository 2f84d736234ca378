/*
 * Each frame, optionally turns the object toward the UI camera plus a rotation offset, and
 * optionally scales it by depth. When no camera is assigned, it is found by the UICamera tag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LookAtUICam : MonoBehaviour {
	public Transform uiCam;

	public bool useLookAt;
	public Vector3 rotOffset;

	public bool useScale;
	public float multiplier;

	private Transform trans;
    
	void OnEnable() {
		if(uiCam == null) {
			GameObject uiCamera = GameObject.FindGameObjectWithTag("UICamera");
			
			if(uiCamera != null) {
				uiCam = uiCamera.transform;
			}
		}
		
		trans = transform;
	}
	
	void Update () {
		if(uiCam == null) {
			return;
		}

		if(useLookAt) {
			trans.LookAt(uiCam);
			trans.Rotate(rotOffset);
		} 

		if(useScale) {
			if(trans.position.z <= uiCam.position.z) {
				return;
			}
			
			// Scale grows with distance in front of the camera and equals 1 at world z 0; with the
			// camera at z -10, an object at z 10 gets 2.
			float scale = (trans.position.z - uiCam.position.z) / (-uiCam.position.z);
			trans.localScale = Vector3.one * scale * multiplier;
		}
		
	}
}
