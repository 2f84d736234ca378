/// <summary>
/// Index into UserData.bulletPurchaseCount, the same as the page in the name-sorted bullet list.
/// </summary>
public enum DCBulletType
{
	bullet01,
	bullet02,
	bullet03,
	bullet04,
	bullet05
}
