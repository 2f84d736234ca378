/// <summary>
/// The signed-in player as the game service reports it; empty while signed out.
/// </summary>
[System.Serializable]
public class PlayerInfo
{
	public string id;
	public string name;
	public string avatarURL;
}
