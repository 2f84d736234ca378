using UnityEngine;

/// <summary>
/// Pulses the local scale between fromScale and toScale, one round trip per period, while
/// enabled; disabling puts fromScale back.
/// </summary>
public class LocalScaleAnim : MonoBehaviour
{
	public Vector3 fromScale = Vector3.one;
	public Vector3 toScale = new Vector3(1.2f, 1.2f, 1f);
	public float period = 1f;

	private float _startTime;

	void OnEnable()
	{
		_startTime = Time.time;
	}

	void Update()
	{
		float t = ((Time.time - _startTime) / period) % 1f;
		transform.localScale = Vector3.Lerp(fromScale, toScale, t < 0.5f ? t * 2f : 2f - t * 2f);
	}

	void OnDisable()
	{
		transform.localScale = fromScale;
	}
}
