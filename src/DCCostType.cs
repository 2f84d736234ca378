/// <summary>
/// The currency of a cost; its index (Coin 0, Bucks 1) picks the tab DCCostUI shows.
/// </summary>
public enum DCCostType
{
	Coin,
	Bucks
}
