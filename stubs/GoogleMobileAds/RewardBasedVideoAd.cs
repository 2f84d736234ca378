// Stand-in for AdMob's rewarded video (one shared instance): loading and showing as in FullScreenAd; showing
// raises opening, started, rewarded and closed. Host.Reset replaces the instance (handlers and load state go
// with it), and AdLoader drops a pending load.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd : FullScreenAd
	{
		static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public RewardBasedVideoAd() : base("rewarded video")
		{
		}

		static RewardBasedVideoAd()
		{
			Host.Resetting += () => instance = new RewardBasedVideoAd();
		}

		public static RewardBasedVideoAd Instance
		{
			get { return instance; }
		}

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Request();
		}

		internal override void Watched()
		{
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward());
		}
	}
}
