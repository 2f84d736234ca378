using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Aim gauge of the pistol mode: empties over aimTime seconds from StartAim until StopAim.
/// </summary>
public class ScopeAimTime : MonoBehaviour
{
	public Image gauge;
	public float aimTime = 5f;

	float startTime;
	bool isAim;

	public void StartAim()
	{
		startTime = Time.time;
		isAim = true;
		gauge.fillAmount = 1f;
	}

	public void StopAim()
	{
		isAim = false;
	}

	void Update()
	{
		if (isAim)
			gauge.fillAmount = Mathf.Clamp(1f - (Time.time - startTime) / aimTime, 0f, 1f);
	}
}
