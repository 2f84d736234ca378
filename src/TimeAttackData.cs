using System;
using System.Collections.Generic;

/// <summary>
/// Best time-attack scores, kept per game mode and time-attack id.
/// </summary>
[Serializable]
public class TimeAttackData
{
	public Dictionary<string, int> bestScore = new Dictionary<string, int>();

	public int GetBestScore(DCGameMode mode, string id)
	{
		int score;
		return bestScore.TryGetValue(mode + "/" + id, out score) ? score : 0;
	}

	/// <summary>
	/// Keeps the higher score; true when this one is a new best.
	/// </summary>
	public bool SetBestScore(DCGameMode mode, string id, int score)
	{
		if (score <= GetBestScore(mode, id))
			return false;
		bestScore[mode + "/" + id] = score;
		return true;
	}
}
