// Stand-in for Unity IAP's purchase failure reasons.
namespace UnityEngine.Purchasing
{
	public enum PurchaseFailureReason
	{
		PaymentDeclined = 2
	}
}
