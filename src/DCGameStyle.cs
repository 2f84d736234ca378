/// <summary>
/// Shooting style: Bonus in time attack, otherwise the mode's own gun.
/// </summary>
public enum DCGameStyle
{
	Rifle,
	Pistol,
	Bonus
}
