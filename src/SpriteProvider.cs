using UnityEngine;

/// <summary>
/// Sprites by name from Resources "sprite/&lt;name&gt;". Art is not shipped, so a missing sprite
/// comes back as the engine's blank placeholder named after its path.
/// </summary>
public static class SpriteProvider
{
	public static Sprite GetSprite(string name)
	{
		return Resources.Load<Sprite>("sprite/" + name);
	}
}
