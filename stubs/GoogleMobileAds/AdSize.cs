// Stand-in for AdMob's banner sizes.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Height = height;
		}
	}
}
