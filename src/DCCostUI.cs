using UnityEngine;

/// <summary>
/// Shows one cost: the amount, and typeTab selects the tab at the cost type's index.
/// </summary>
public class DCCostUI : MonoBehaviour
{
	public TextMesh amountText;
	public DCTab typeTab;

	private DCCost _cost;

	public DCCost Cost
	{
		get { return _cost; }
		set
		{
			_cost = value;
			amountText.text = value.amount.ToString();
			typeTab.TabSelect((int)value.type);
		}
	}
}
