using UnityEngine;

/// <summary>
/// Spins at rotationsPerSecond turns per axis. The speed is read when enabled.
/// </summary>
public class SpinFixed : MonoBehaviour
{
	public Vector3 rotationsPerSecond;

	private Vector3 _degreesPerSecond;

	void OnEnable()
	{
		_degreesPerSecond = rotationsPerSecond * 360f;
	}

	void Update()
	{
		transform.Rotate(_degreesPerSecond * Time.deltaTime);
	}
}
