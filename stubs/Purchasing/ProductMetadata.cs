// Stand-in for Unity IAP's product metadata: the offline store knows no prices (empty string, 0).
namespace UnityEngine.Purchasing
{
	public class ProductMetadata
	{
		public string localizedPriceString { get { return string.Empty; } }
		public decimal localizedPrice { get { return 0m; } }
	}
}
