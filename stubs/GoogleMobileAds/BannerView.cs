// Stand-in for AdMob's banner: loads on the next frame, shows and hides (logged); its height is the size's.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly AdSize size;
		public bool IsLoaded { get; private set; }

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.size = size;
		}

		public void LoadAd(AdRequest request)
		{
			AdLoader.Later(() => IsLoaded = true);
		}

		public void Show()
		{
			Debug.Log("AdMob: banner shown");
		}

		public void Hide()
		{
			Debug.Log("AdMob: banner hidden");
		}

		public void Destroy()
		{
			IsLoaded = false;
		}

		public float GetHeightInPixels()
		{
			return size.Height;
		}
	}
}
