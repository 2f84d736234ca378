/// <summary>
/// Chosen gun mode; it sets the gun style and wind-shield option.
/// </summary>
public enum DCGameMode
{
	Rifle,
	Pistol
}
