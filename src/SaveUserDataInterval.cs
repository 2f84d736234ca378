/*
 * Saves user data every 60 seconds while enabled, skipping the save once the application is
 * quitting.
 */
using UnityEngine;

public class SaveUserDataInterval : MonoBehaviour {
	bool isAppEnd;
	
	void OnApplicationQuit() {
		isAppEnd = true;
	}

	void OnEnable() {
		isAppEnd = false;
		// The first save comes 60 seconds after enabling.
		InvokeRepeating("SaveUserData",60f, 60f);
	}
	
	void OnDisable() {
		CancelInvoke();
	}
	
	void SaveUserData() {
		if (!isAppEnd && DataClass.Instance != null)
			DataClass.Instance.SaveUserData();
	}
}
