// Stand-in for Unity Ads: a placement that was requested (Load, after Initialize) is ready; showing it logs the
// opening, then closes it as watched to the end (Finished), and it is not ready until requested again. Nothing
// is ready before a request. Host.Reset clears everything.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static readonly HashSet<string> ready = new HashSet<string>();
		public static bool isInitialized { get; private set; }

		static Advertisement()
		{
			Host.Resetting += () =>
			{
				ready.Clear();
				isInitialized = false;
			};
		}

		public static void Initialize(string gameId, bool testMode = false)
		{
			isInitialized = true;
		}

		public static void Load(string placementId)
		{
			if (isInitialized)
			{
				ready.Add(placementId);
			}
		}

		public static bool IsReady(string placementId)
		{
			return ready.Contains(placementId);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			bool shown = ready.Remove(placementId);
			if (shown)
			{
				Debug.Log("Unity Ads: video opened " + placementId);
			}
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(shown ? ShowResult.Finished : ShowResult.Failed);
			}
		}
	}
}
