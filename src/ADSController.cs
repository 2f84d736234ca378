/*
 * Static entry point for the game's ads: rewarded video prefers UnityAdsHandler and falls back to
 * AdmobHandler, while interstitials and their requests go only through AdmobHandler. The static
 * counters are shared by every caller, and gameCount is public so other code can read it.
 */
using UnityEngine;

public class ADSController {

	static int showVideoCount;
	static int playCount = 0;
	public static int gameCount= 0;

	public static bool IsVideoReady(){

		// Ready if either network has a video, matching the two networks ShowVideo can pick.
		if (UnityAdsHandler.Instance.IsReady () || AdmobHandler.Instance.IsReady ()) {
			return true;
		}

		return false;
	

	}

	public static void ShowVideo(System.Action<bool> callback=null){

		// The flag is set before the ad opens and is cleared here only when neither network can
		// show one; clearing it after a shown ad is left to other code.
		DataClass.Instance.gameData.isFullScreenAdsDisplayed = true;

		if (UnityAdsHandler.Instance.IsReady ()) {
			UnityAdsHandler.Instance.ShowAd (callback);
		} else if (AdmobHandler.Instance.IsReady ()) {
			AdmobHandler.Instance.ShowRewardVideo (callback);
		} else {
			DataClass.Instance.gameData.isFullScreenAdsDisplayed = false;

			if (callback != null) {
				// With no ad available, the caller still gets exactly one answer, false, right
				// away.
				callback (false);
			}

		}
	
	}

	private class RankRecord{

		public int index;
		public float score;
		public float shotTime;

		public RankRecord(int _index, float _score, float _shotTime){
			this.index = _index;
			this.score = _score;
			this.shotTime = _shotTime;
		}
	}

	public static void ShowInterstitial(){
		++gameCount;
		++playCount;
		// playCount starts at 0 and is only ever reset to 0, so after the increment this check
		// passes on every call. The count is reset only when AdmobHandler reports a shown
		// interstitial.
		if(playCount >= 1){
			AdmobHandler.Instance.ShowInterstitial(success=>{
				if(success){
					playCount = 0;
				}
			});
		}
	}




	#region Game End

	/// <summary>
	/// Same steps as ShowInterstitial but with the two counters bumped in the other order.
	/// </summary>
	public static void EndGameShowAds () 
	{
		++playCount;
		++gameCount;
		if(playCount >= 1){
			AdmobHandler.Instance.ShowInterstitial(success=>{
				if(success){
					playCount = 0;
				}
			});
		}
	}

	#endregion


	public static void RequestAds(){
		AdmobHandler.Instance.RequestInterstitial ();
	}



}
