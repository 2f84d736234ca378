using UnityEngine;

/// <summary>
/// Number text that counts from the shown value to a new Val over countTime seconds of real time.
/// The first value, and any value set while disabled, shows at once.
/// </summary>
public class DCCountingText : MonoBehaviour
{
	public TextMesh text;
	public float countTime = 0.5f;

	private bool _hasValue;
	private int _from;
	private int _to;
	private int _shown;
	private float _startTime;

	public int Val
	{
		get { return _to; }
		set
		{
			_from = _hasValue ? _shown : value;
			_to = value;
			_hasValue = true;
			_startTime = Time.realtimeSinceStartup;
			Show(_from);
		}
	}

	void OnDisable()
	{
		Show(_to);
	}

	void Update()
	{
		if (_shown == _to)
		{
			return;
		}
		float t = (Time.realtimeSinceStartup - _startTime) / countTime;
		Show(t >= 1f ? _to : (int)Mathf.Lerp(_from, _to, t));
	}

	void Show(int num)
	{
		_shown = num;
		text.text = num.ToString();
	}
}
