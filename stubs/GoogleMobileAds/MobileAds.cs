// Stand-in for AdMob's SDK initialization.
namespace GoogleMobileAds.Api
{
	public class MobileAds
	{
		public static void Initialize(string appId)
		{
			UnityEngine.Debug.Log("AdMob: initialized " + appId);
		}
	}
}
