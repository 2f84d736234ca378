using UnityEngine;

/// <summary>
/// Background music. There is no audio device, so the volume is only kept and logged.
/// </summary>
public static class MusicManager
{
	public static float volume = 1f;

	public static void setVolume(float vol, float fadeTime = 0f)
	{
		volume = vol;
		Debug.Log("music volume " + vol);
	}
}
