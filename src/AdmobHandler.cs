/*
 * Single MonoBehaviour around the Google Mobile Ads SDK for banners, interstitials and rewarded
 * videos. The flags loadedInterstitial and loadedReward are set when a load starts and cleared by
 * that ad's loaded or failed event, so repeat requests are ignored while a load is pending. For
 * rewarded video, ShowRewardVideo stores the caller's callback and clears isReward. The reward
 * event sets isReward, and the close event reports it one frame later and then requests new ads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;

public class AdmobHandler : MonoBehaviour 
{
	public static AdmobHandler Instance;
	BannerView bannerView;
	InterstitialAd interstitial;
	public bool isOpenAd=false;

	void Awake ()
	{ 
		// Only the first instance is kept, and only once StartFlag.isStart is set; any other copy
		// destroys its own GameObject.
		if (Instance != null || !StartFlag.isStart) {
			Destroy (this.gameObject);
		} else {
			Instance = this;
		}
	}

	void Start () 
	{
		InitAdmob ();
	}


	#region RegisterEvent
	/// <summary>
	/// The rewarded ad object is a shared SDK singleton, so handlers are added here and removed in
	/// OnDisable to keep each subscription paired.
	/// </summary>
	void OnEnable()
	{
		// Set-up RewardBasedVideoAd callbacks.	
		RewardBasedVideoAd.Instance.OnAdLoaded += HandleRewardBasedVideoLoaded;
		RewardBasedVideoAd.Instance.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		RewardBasedVideoAd.Instance.OnAdOpening += HandleRewardBasedVideoOpened;
		RewardBasedVideoAd.Instance.OnAdStarted += HandleRewardBasedVideoStarted;
		RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewardBasedVideoRewarded;
		RewardBasedVideoAd.Instance.OnAdClosed += HandleRewardBasedVideoClosed;
		RewardBasedVideoAd.Instance.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
	}

	void OnDisable()
	{
		RewardBasedVideoAd.Instance.OnAdLoaded -= HandleRewardBasedVideoLoaded;
		RewardBasedVideoAd.Instance.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
		RewardBasedVideoAd.Instance.OnAdOpening -= HandleRewardBasedVideoOpened;
		RewardBasedVideoAd.Instance.OnAdStarted -= HandleRewardBasedVideoStarted;
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewardBasedVideoRewarded;
		RewardBasedVideoAd.Instance.OnAdClosed -= HandleRewardBasedVideoClosed;
		RewardBasedVideoAd.Instance.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
	}
	#endregion


	public void RequestAllAds()
	{
		StartCoroutine (WaitRequestAllAds ());
	}

	IEnumerator WaitRequestAllAds()
	{
		RequestRewardVideo();


		// The interstitial is requested only after the rewarded video's request ends, loaded or
		// failed, so the two loads never overlap. Until then this polls every frame.
		while (loadedReward) {
			yield return null;
		}

		RequestInterstitial ();
	}

	/// <summary>
	/// An empty request with no targeting; every ad type loads with it.
	/// </summary>
	public AdRequest CreateAdRequest ()
	{
		return new AdRequest.Builder ()	
			.Build ();
	}

	#region Initialize

	void InitAdmob()
	{

		string appId = "YOUR_ADMOB_APP_ID";

		MobileAds.Initialize(appId);

	}


	#endregion


	#region Banner
	/// <summary>
	/// Makes a new top banner at standard size and starts loading it. When isShow is false it is
	/// hidden at once. Either way the UI anchor offset is updated if an anchor exists.
	/// </summary>
	public void RequestBanner (bool isShow=false)
	{

		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);

		bannerView.LoadAd ( CreateAdRequest());


		if (!isShow) {
			bannerView.Hide();
			if(UIAnchor.anchor!=null)
				UIAnchor.anchor.SetTopOffset();
		} else {
			
			if(UIAnchor.anchor!=null)
				UIAnchor.anchor.SetTopOffset();
		}

	}

	/// <summary>
	/// Needs a banner from RequestBanner or ShowBanner first, since bannerView is null until then.
	/// </summary>
	public float GetBannerViewHeght(){

		return bannerView.GetHeightInPixels ();
	
	}

	public void DestroyBanner(){
	
		if (bannerView != null) {
			bannerView.Destroy ();
			bannerView = null;
		}
	}

	public void ShowBanner(){
		


		// A positive "InApp" flag turns the banner off entirely.
		if (DataClass.Instance.userData.GetFlag ("InApp") > 0) {
			return;
		}


		// The first call creates and loads the banner; later calls re-show the existing one.
		if (bannerView == null) {
			Debug.Log ("-------------- ShowBanner -----------------");
			RequestBanner (true);
		
		} else {

			if(UIAnchor.anchor!=null)
				UIAnchor.anchor.SetTopOffset();
			
			Debug.Log ("-------------- ShowBanner -----------------");
			bannerView.Show ();
		}
	}

	public void HideBanner(){
		if (bannerView != null) {

			// The anchor offset goes back to zero so the UI can use the space the banner covered.
			if(UIAnchor.anchor!=null)
				UIAnchor.anchor.SetTopOffsetZero();

			bannerView.Hide ();	
		
		}
	}

	#endregion
		


	#region Interstitial

 	/// <summary>
 	/// True while an interstitial load is pending.
 	/// </summary>
 	bool loadedInterstitial = false;


	public void RequestInterstitial()
	{

		// Returns early if an interstitial is already loaded or still loading, so only one load is
		// active at a time.
		if (interstitial != null && interstitial.IsLoaded ()) {
			return;
		}

		if (loadedInterstitial) {
			return;
		}

		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// The shown or failed interstitial is released before its replacement is made.
		if (interstitial != null) {
			interstitial.Destroy ();
		}

		interstitial = new InterstitialAd(adUnitId);

		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleOnAdLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		// Called when an ad is shown.
		interstitial.OnAdOpening += HandleOnAdOpened;
		// Called when the ad is closed.
		interstitial.OnAdClosed += HandleOnAdClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

		interstitial.LoadAd(CreateAdRequest());

		// Cleared by HandleOnAdLoaded or HandleOnAdFailedToLoad, whichever fires first.
		loadedInterstitial = true;

	}

	public void ShowInterstitial(Action<bool> callback = null)
	{


		// With the "InApp" flag set, callers get true, so their success branch runs even though no
		// ad is shown.
		if (DataClass.Instance.userData.GetFlag ("InApp") > 0) {
		
			if (callback != null) {
				callback (true);
			}
			return;
		}

		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.Show();

			// True is reported as soon as Show is called, before the ad is closed.
			if (callback != null) {
				callback (true);
			}

		}
		else
		{
			Debug.Log("Interstitial is not ready yet");

			if (callback != null) {
				callback (false);
			}
		}
		
	}

	#endregion

	#region RewardVideo

	bool loadedReward = false;


	/// <summary>
	/// Held until the video closes; a new ShowRewardVideo call replaces it.
	/// </summary>
	Action<bool> rewardAction;


	public void RequestRewardVideo(){

		// Same guard as RequestInterstitial: no new load while one is loaded or pending.
		if (RewardBasedVideoAd.Instance.IsLoaded ()) {
			return;
		}

		if (loadedReward) {
			return;
		}

		string _adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

		RewardBasedVideoAd.Instance.LoadAd (CreateAdRequest(), _adUnitId);	
		loadedReward = true;
	}

	public void ShowRewardVideo(Action<bool> handler = null){

		rewardAction = handler;

		if (RewardBasedVideoAd.Instance.IsLoaded()) {
			// Cleared before each show so a reward from an earlier view is not reported for this
			// one.
			isReward = false;
			RewardBasedVideoAd.Instance.Show();
		} else {

			if (rewardAction != null) {
				rewardAction (false);
			}
		}

	}

	/// <summary>
	/// Checks only the rewarded video; interstitial readiness is not included.
	/// </summary>
	public bool IsReady(){
		return RewardBasedVideoAd.Instance.IsLoaded ();
	}

	#region InterstitialEvent
	public void HandleOnAdLoaded (object sender, System.EventArgs args)
	{
		loadedInterstitial = false;
	}

	public void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		loadedInterstitial = false;
	}

	public void HandleOnAdOpened (object sender, System.EventArgs args)
	{
	}


	public void HandleOnAdClosed (object sender, System.EventArgs args)
	{
	}

	public void HandleOnAdLeavingApplication (object sender, System.EventArgs args)
	{
	}

	#endregion
	#region RewardEvent

	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		loadedReward = false;
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		loadedReward = false;
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{

		StartCoroutine (WaitReward ());

	

	}


	/// <summary>
	/// isReward is read only at the end of the frame, so a reward event that arrives later in the
	/// same frame as the close still counts.
	/// </summary>
	IEnumerator WaitReward(){

		yield return new WaitForEndOfFrame ();

		if (rewardAction != null) {
			rewardAction (isReward);

			// New ads are requested only when a callback was stored.
			RequestAllAds ();
		}

	}


	bool isReward = false;
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		isReward = true;
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
	}

	#endregion
	#endregion
}
