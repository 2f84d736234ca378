using UnityEngine;

public static class DCExtensions
{
	/// <summary>
	/// Parents t under parent (or to the root for null), then resets the chosen local values.
	/// </summary>
	public static void SetParentAndReset(this Transform t, Transform parent, bool resetPosition, bool resetRotation, bool resetScale)
	{
		t.SetParent(parent);
		if (resetPosition)
		{
			t.localPosition = Vector3.zero;
		}
		if (resetRotation)
		{
			t.localRotation = Quaternion.identity;
		}
		if (resetScale)
		{
			t.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Copies the source's rect placement.
	/// </summary>
	public static void Match(this RectTransform t, RectTransform source)
	{
		t.anchoredPosition = source.anchoredPosition;
		t.sizeDelta = source.sizeDelta;
	}

	/// <summary>
	/// Replaces the children of t with a new instance of prefab and returns it.
	/// </summary>
	public static Transform FillObject(this Transform t, GameObject prefab)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Object.Destroy(t.GetChild(i).gameObject);
		}
		Transform obj = Object.Instantiate(prefab).transform;
		obj.SetParentAndReset(t, true, true, true);
		return obj;
	}

	/// <summary>
	/// Ordinal: 1st, 2nd, 3rd, 4th, 11th, 12th, 13th, 21st, 112th.
	/// </summary>
	public static string GetNumberSeqString(this int num)
	{
		int last2 = num % 100;
		string suffix = "th";
		if (last2 < 11 || last2 > 13)
		{
			switch (num % 10)
			{
				case 1: suffix = "st"; break;
				case 2: suffix = "nd"; break;
				case 3: suffix = "rd"; break;
			}
		}
		return num + suffix;
	}
}
