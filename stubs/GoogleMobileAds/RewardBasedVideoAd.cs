// Stand-in for AdMob's rewarded video (one shared instance): a requested video is loaded on the next frame;
// showing raises opening, started, rewarded and closed, after which it is not loaded until requested again.
// Host.Reset replaces the instance (handlers and load state go with it).
using System;
using UnityEngine;

#pragma warning disable 67 // the stand-in never fails a load nor leaves the application

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance = new RewardBasedVideoAd();
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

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
			AdLoader.Later(() =>
			{
				if (this != instance)
				{
					return;
				}
				loaded = true;
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			Debug.Log("AdMob: rewarded video shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdStarted?.Invoke(this, EventArgs.Empty);
			OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
