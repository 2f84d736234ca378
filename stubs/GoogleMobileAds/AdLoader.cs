// Stand-in for the ad network's answer to a request: the ad arrives on the next frame (so a caller that marks a
// request as in flight right after LoadAd sees the loaded event afterwards). Host.Reset drops pending loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	internal static class AdLoader
	{
		static readonly List<Action> pending = new List<Action>();

		static AdLoader()
		{
			Host.Ticking += (dt, unscaled) =>
			{
				var now = pending.ToArray();
				pending.Clear();
				foreach (var a in now)
				{
					a();
				}
			};
			Host.Resetting += pending.Clear;
		}

		public static void Later(Action loaded)
		{
			pending.Add(loaded);
		}
	}
}
