using System;

/// <summary>
/// The host's part: builds what the editor would (prefabs, the main scene), boots through the
/// game's own StartFlag and then plays the player's input lines.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scene.Start(args.Length > 0 ? args[0] : "save");
		HostInput.Exec("screen");
		HostInput.Run(Console.In);
	}
}
