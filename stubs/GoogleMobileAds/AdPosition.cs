// Stand-in for AdMob's banner positions.
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top
	}
}
