/*
 * Static wrapper that forwards a message to Unity's console log unchanged.
 */
using UnityEngine;

public static class DCLog
{
	public static void Log(string msg)
	{
		Debug.Log(msg);
	}
}
