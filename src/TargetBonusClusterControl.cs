using UnityEngine;

/// <summary>
/// Root of a bonus target cluster (time attack): starts and stops all its targets together.
/// </summary>
public class TargetBonusClusterControl : MonoBehaviour
{
	public static TargetBonusClusterControl Instance;

	void Awake()
	{
		Instance = this;
	}

	public void TargetStart()
	{
		foreach (TargetControl target in GetComponentsInChildren<TargetControl>())
			target.EnableMove();
	}

	public void TargetStop()
	{
		foreach (TargetControl target in GetComponentsInChildren<TargetControl>())
			target.DisableMove();
	}
}
