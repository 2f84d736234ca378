using UnityEngine;

/// <summary>
/// Shows a cost array in its slots; slots beyond the array are hidden.
/// </summary>
public class DCCostArrayUI : MonoBehaviour
{
	public DCCostUI[] slots = new DCCostUI[0];

	private DCCost[] _cost;

	public DCCost[] Cost
	{
		get { return _cost; }
		set
		{
			_cost = value;
			int count = value == null ? 0 : value.Length;
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i].gameObject.SetActive(i < count);
				if (i < count)
				{
					slots[i].Cost = value[i];
				}
			}
		}
	}

	public void Clear()
	{
		Cost = null;
	}
}
