using UnityEngine;

/// <summary>
/// Tab bar whose every tab also has an unselected look: the selected tab shows tabs[i] and the
/// others show unselectedTabs[i].
/// </summary>
public class DCTabSelect : DCTab
{
	public GameObject[] unselectedTabs = new GameObject[0];

	public override void TabSelect(int num)
	{
		base.TabSelect(num);
		for (int i = 0; i < unselectedTabs.Length; i++)
		{
			unselectedTabs[i].SetActive(i != num);
		}
	}
}
