using System;
using BelvodorEnum;

/// <summary>
/// A versus player: the local player, or a bot opponent with a random name and flag.
/// </summary>
public class CharacterData
{
	static readonly string[] botNames = { "Alex", "Mina", "Kenji", "Sora", "Liam", "Nora", "Hugo", "Yuna" };

	public string name;
	public string avatarURL = string.Empty;
	public string flagCode = "undefined";
	public bool isBot;

	public CharacterData(bool isBot)
	{
		this.isBot = isBot;
		if (isBot)
		{
			name = botNames[UnityEngine.Random.Range(0, botNames.Length)];
			flagCode = ((FlagCodeEnum)UnityEngine.Random.Range(1, Enum.GetValues(typeof(FlagCodeEnum)).Length)).ToString();
		}
	}
}
