using System;
using UnityEngine;

/// <summary>
/// Counts down waitTime seconds from a claim time (an OLE Automation date): timeText shows the time
/// left and gaugeBar's x scale fills from 0 to 1 as the wait passes.
/// </summary>
public class UITimeGauge : MonoBehaviour
{
	public TextMesh timeText;
	public Transform gaugeBar;

	private DateTime _start;
	private double _waitTime;

	public void Init(double lastClaimDate, double waitTime)
	{
		_start = DateTime.FromOADate(lastClaimDate);
		_waitTime = waitTime;
		UpdateUI();
	}

	void Update()
	{
		UpdateUI();
	}

	void UpdateUI()
	{
		double left = Math.Max(0d, _waitTime - (DateTime.Now - _start).TotalSeconds);
		timeText.text = DCUtility.GetTimeString(left);
		float fill = _waitTime <= 0d ? 1f : (float)(1d - left / _waitTime);
		gaugeBar.localScale = new Vector3(fill, 1f, 1f);
	}
}
