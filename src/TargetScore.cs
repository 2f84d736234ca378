using UnityEngine;

/// <summary>
/// Scoring face of a target: ringCount equal rings out to radius around this object's position.
/// The centre ring pays maxScore, each ring outwards one step less, outside radius pays 0.
/// </summary>
public class TargetScore : MonoBehaviour
{
	public float radius = 1f;
	public int ringCount = 10;
	public float maxScore = 10f;

	public float GetScore(Vector3 hitPoint)
	{
		float d = Vector3.Distance(hitPoint, transform.position);
		if (d >= radius)
			return 0f;
		int ring = (int)(d / radius * ringCount);
		return maxScore - ring * (maxScore / ringCount);
	}
}
