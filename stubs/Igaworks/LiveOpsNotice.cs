// Stand-in for the Igaworks live-ops notice popup: showing a notice logs it.
public static class LiveOpsNotice
{
	public static void Show(string spaceKey)
	{
		UnityEngine.Debug.Log("Live-ops notice: " + spaceKey);
	}
}
