// Stand-in for AdMob's load-failure event arguments (the stand-in never fails a load).
namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : System.EventArgs
	{
	}
}
