// Stand-in for Unity IAP's Apple store extension: restoring finds nothing to restore.
namespace UnityEngine.Purchasing
{
	public interface IAppleExtensions
	{
		void RestoreTransactions(System.Action<bool> callback);
	}
}
