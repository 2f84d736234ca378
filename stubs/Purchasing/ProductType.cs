// Stand-in for Unity IAP's product types.
namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}
}
