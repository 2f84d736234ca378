// Stand-in for Unity IAP's configuration builder: collects the product definitions.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string storeId;
			// Only the GooglePlay entry is read, whatever store is running.
			products.Add(new ProductDefinition(id, storeIDs.TryGet(GooglePlay.Name, out storeId) ? storeId : id, type));
			return this;
		}
	}
}
