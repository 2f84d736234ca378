/// <summary>
/// Item categories; as a plain enum, Rifle is 0 and Goggle 7.
/// </summary>
public enum DCItemType
{
	Rifle,
	Shotgun,
	Scope,
	Bullet,
	Glove,
	License,
	Pistol,
	Goggle
}
