// Stand-in for Unity Ads' show results.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Finished = 2
	}
}
