// Stand-in for Unity IAP's Apple store name constant.
namespace UnityEngine.Purchasing
{
	public class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}
}
