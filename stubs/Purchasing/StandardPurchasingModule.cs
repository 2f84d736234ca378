// Stand-in for Unity IAP's standard store module (the offline store of UnityPurchasing).
namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}
}
