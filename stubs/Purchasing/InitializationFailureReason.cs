// Stand-in for Unity IAP's initialization failure reasons (the offline store never fails to initialize).
namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
	}
}
