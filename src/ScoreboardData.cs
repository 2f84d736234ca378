using System.Collections.Generic;

/// <summary>
/// One player's line on the scoreboard: the score and perfect mark of every shot.
/// </summary>
public class ScoreboardData
{
	public string playerName;
	public List<float> scoreList = new List<float>();
	public List<bool> perfectList = new List<bool>();
	// Negative shows the score in red.
	public int shotCount;
	public float lastShotTime;

	public ScoreboardData(string playerName)
	{
		this.playerName = playerName;
	}

	public float GetTotalScore()
	{
		float total = 0f;
		foreach (float s in scoreList)
			total += s;
		return total;
	}

	/// <summary>
	/// 0 for a shot not taken.
	/// </summary>
	public float GetProperScore(int shot)
	{
		return shot >= 0 && shot < scoreList.Count ? scoreList[shot] : 0f;
	}

	public bool IsPerfectShot(int shot)
	{
		return shot >= 0 && shot < perfectList.Count && perfectList[shot];
	}
}
