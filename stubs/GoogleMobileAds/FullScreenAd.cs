// Part of the AdMob stand-in (no AdMob type): what the interstitial and the rewarded video share. A requested ad
// is loaded on the next frame; showing raises opening, the kind's own events, then closed, after which it is not
// loaded until requested again.
using System;
using UnityEngine;

#pragma warning disable 67 // the stand-in never fails a load nor leaves the application

namespace GoogleMobileAds.Api
{
	public abstract class FullScreenAd
	{
		readonly string kind;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		internal FullScreenAd(string kind)
		{
			this.kind = kind;
		}

		internal void Request()
		{
			AdLoader.Later(() =>
			{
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
			Debug.Log("AdMob: " + kind + " shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			Watched();
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		// Between opening and closed.
		internal virtual void Watched()
		{
		}
	}
}
