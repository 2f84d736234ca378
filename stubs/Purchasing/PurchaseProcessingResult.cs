// Stand-in for Unity IAP's purchase processing result.
namespace UnityEngine.Purchasing
{
	public enum PurchaseProcessingResult
	{
		Complete
	}
}
