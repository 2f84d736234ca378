using UnityEngine;

/// <summary>
/// Shows the tab object at the selected index and hides the others. An index outside the tabs
/// hides them all.
/// </summary>
public class DCTab : MonoBehaviour
{
	public GameObject[] tabs = new GameObject[0];

	public int tabLength
	{
		get { return tabs.Length; }
	}

	public virtual void TabSelect(int num)
	{
		for (int i = 0; i < tabs.Length; i++)
		{
			tabs[i].SetActive(i == num);
		}
	}

	public GameObject GetTabObject(int num)
	{
		return tabs[num];
	}
}
