using System;
using UnityEngine;

public static class DCUtility
{
	/// <summary>
	/// Plays a sound at the effect volume; muted effects and an empty name play nothing. There is no
	/// audio device, so playing logs the sound.
	/// </summary>
	public static void soundPopAtOrigin(string name, bool isOneShot = true)
	{
		float volume = SettingData.Instance.effectVolume;
		if (string.IsNullOrEmpty(name) || volume <= 0f)
		{
			return;
		}
		Debug.Log(string.Format("sound {0} volume {1}", name, volume));
	}

	/// <summary>
	/// Seconds as "m:ss", or "h:mm:ss" from an hour up; 90 gives "1:30".
	/// </summary>
	public static string GetTimeString(double seconds)
	{
		TimeSpan t = TimeSpan.FromSeconds(Math.Max(0d, Math.Ceiling(seconds)));
		if (t.TotalHours >= 1d)
		{
			return string.Format("{0}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
		}
		return string.Format("{0}:{1:00}", t.Minutes, t.Seconds);
	}
}
