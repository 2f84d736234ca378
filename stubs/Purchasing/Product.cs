// Stand-in for Unity IAP's product: has a receipt only after an approved purchase.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public string receipt { get; internal set; }
		public bool hasReceipt { get { return receipt != null; } }
		public bool availableToPurchase { get { return true; } }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			metadata = new ProductMetadata();
		}
	}
}
