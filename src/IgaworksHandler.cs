/*
 * Singleton that shows the live-ops notice popup and makes random letter-and-digit ids; a
 * duplicate, or one made before StartFlag.isStart, destroys itself.
 */
using UnityEngine;

/// <summary>
/// Live-ops notices, and the random ids given to new local data.
/// </summary>
public class IgaworksHandler : MonoBehaviour
{
	public static IgaworksHandler Instance;
	const string idChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

	void Awake()
	{
		if (Instance != null || !StartFlag.isStart)
		{
			Destroy(this.gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	public void ShowPopupNoti()
	{
		LiveOpsNotice.Show("notice");
	}

	public static string GenerateRandomString(int length)
	{
		var id = new char[length];
		for (int i = 0; i < length; i++)
		{
			// Each character is drawn on its own from the 62 letters and digits.
			id[i] = idChars[System.Random.Shared.Next(idChars.Length)];
		}
		return new string(id);
	}
}
