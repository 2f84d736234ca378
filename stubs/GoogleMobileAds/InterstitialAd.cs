// Stand-in for AdMob's interstitial: loading and showing as in FullScreenAd (opening, then closed); Destroy has
// no native ad to release.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd : FullScreenAd
	{
		public InterstitialAd(string adUnitId) : base("interstitial")
		{
		}

		public void LoadAd(AdRequest request)
		{
			Request();
		}

		public void Destroy()
		{
		}
	}
}
