/*
 * Builds the Android popup event manager through JNI. It reads the current Unity activity and
 * passes it, with the listener wrapped for Java, to the manager's constructor, keeping the Java
 * object.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	class LiveOpsPopupEventManagerPlugin {

		private AndroidJavaObject popupEventMgrAndroidObject;

		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener) {
			AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			popupEventMgrAndroidObject = new AndroidJavaObject ("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", new object[] {activity, new AJPLiveOpsPopupUnityEventListener(listener)});
		}

	}
}
