using UnityEngine;

/// <summary>
/// Background music. There is no audio device, so the volume is only logged.
/// </summary>
public static class MusicManager
{
	public static void setVolume(float vol, float fadeTime)
	{
		Debug.Log("music volume " + vol);
	}
}
