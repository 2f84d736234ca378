// Stand-in for Unity IAP's Google Play store name constant (the store the Android stand-in uses).
namespace UnityEngine.Purchasing
{
	public class GooglePlay
	{
		public const string Name = "GooglePlay";
	}
}
