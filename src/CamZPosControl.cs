/*
 * Moves the camera along its local z axis until a reference height fills the vertical field of
 * view. It skips the first frame after enabling, places the camera on the second, and repeats each
 * frame only when everyFrame is set.
 */
using UnityEngine;


[ExecuteInEditMode]
public class CamZPosControl : MonoBehaviour {
	private Camera cam;
	private Transform myTrans;

    public bool everyFrame;

    public Vector2 defaultScreenSize = new Vector2(768, 1360);

    private int tryCount = 0;
    void OnEnable() {
        tryCount = 0;
    }

    void UpdateCam() {

		if(myTrans == null) {
			myTrans = transform;
		}
	
		if(cam == null) {
			cam = GetComponent<Camera>();
		}
		

        // This is the larger of the reference height and the reference width scaled to the
        // screen's aspect. For example, 768x1360 on a 1080x1920 screen gives 1365.33.
        float bigSize = Mathf.Max(defaultScreenSize.y, defaultScreenSize.x / Screen.width * Screen.height);
        
        myTrans.localPosition = new Vector3(0, 0, -1 * (bigSize * 0.5f) / Mathf.Tan(Mathf.Deg2Rad * cam.fieldOfView * 0.5f));
    }


	void Update () {

        if (tryCount < 1)
        {
            tryCount++;
            return;
        }
        else if (tryCount == 1)
        {
            this.UpdateCam();
            tryCount++;
            return;
        }

        if(tryCount > 1 && everyFrame)
        {
            this.UpdateCam();
        }

    }
}
