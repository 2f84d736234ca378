using System;
using UnityEngine;

/// <summary>
/// Inspector-set game assets: character prefabs per mode, bonus target clusters, bullet traces
/// the free-bucks reward tiers and the coins a broken clay pays.
/// </summary>
public class AppData : MonoBehaviour
{
	[Serializable]
	public class RewardBucks
	{
		// Seconds to wait after the previous claim.
		public int waitTime;
		public DCCost reward;
	}

	public static AppData Instance;

	// Indexed by DCGameMode.
	public GameObject[] charObj;
	public GameObject[] char1stObj;
	public DCResourceObject[] targetCluster;
	public GameObject[] bulletTrace;
	public GameObject[] bulletTraceSpecial;
	public GameObject bulletTraceEffectPrafab;
	public RewardBucks[] adRewards;
	public int clayHitReward;

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}

	public GameObject GetCharObj(DCGameMode mode)
	{
		return charObj[(int)mode];
	}

	public GameObject GetChar1stObj(DCGameMode mode)
	{
		return char1stObj[(int)mode];
	}
}
