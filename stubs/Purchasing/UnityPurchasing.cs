// Stand-in for Unity IAP's entry point: an offline store that knows the builder's products, initializes the
// listener at once and answers every purchase unpaid (OnPurchaseFailed).
// ApprovePurchases is a test-only switch: only a test sets it (the example never does). While it is true a
// purchase is approved: the product gets a receipt and the listener's ProcessPurchase runs. Host.Reset clears
// the switch.
using System;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		public static bool ApprovePurchases;

		static UnityPurchasing()
		{
			Host.Resetting += () => ApprovePurchases = false;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store(listener, builder);
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, ConfigurationBuilder builder)
			{
				this.listener = listener;
				products = new ProductCollection();
				builder.products.ForEach(d => products.all.Add(new Product(d)));
			}

			public void InitiatePurchase(Product product, string payload)
			{
				if (!ApprovePurchases || product == null)
				{
					Debug.Log("Store: purchase declined (unpaid) " + (product == null ? "" : product.definition.storeSpecificId));
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.receipt = string.Format("{{\"Store\":\"{0}\",\"TransactionID\":\"{1}\",\"Payload\":\"{2}\"}}",
					GooglePlay.Name, Guid.NewGuid().ToString("N"), payload);
				Debug.Log("Store: purchase approved " + product.definition.storeSpecificId);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public T GetExtension<T>()
			{
				return this is T ? (T)(object)this : default(T);
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				callback(true);
			}
		}
	}
}
