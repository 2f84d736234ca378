using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos through Unity Ads. The video is requested at start and again after each showing.
/// </summary>
public class UnityAdsHandler : MonoBehaviour
{
	public static UnityAdsHandler Instance;
	const string gameId = "YOUR_UNITY_ADS_GAME_ID";
	const string placementId = "rewardedVideo";

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	void Start()
	{
		Advertisement.Initialize(gameId);
		Advertisement.Load(placementId);
	}

	public bool IsReady()
	{
		return Advertisement.IsReady(placementId);
	}

	// The callback gets true only for a video watched to the end.
	public void ShowAd(Action<bool> callback)
	{
		Advertisement.Show(placementId, new ShowOptions
		{
			resultCallback = result =>
			{
				Advertisement.Load(placementId);
				if (callback != null)
				{
					callback(result == ShowResult.Finished);
				}
			}
		});
	}
}
