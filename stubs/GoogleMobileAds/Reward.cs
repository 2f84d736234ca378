// Stand-in for AdMob's rewarded-video reward.
namespace GoogleMobileAds.Api
{
	public class Reward : System.EventArgs
	{
	}
}
