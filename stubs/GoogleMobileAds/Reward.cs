// Stand-in for AdMob's rewarded-video reward.
namespace GoogleMobileAds.Api
{
	public class Reward : System.EventArgs
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}
}
