// Stand-in for Unity Ads' show options: the callback raised when the ad closes.
namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback { get; set; }
	}
}
