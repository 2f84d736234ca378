using UnityEngine;

/// <summary>
/// Page dots: the first count dots are shown, centred and interval apart, and currentMark sits on
/// the dot of the current page.
/// </summary>
public class DotNavigator : MonoBehaviour
{
	public GameObject[] dots = new GameObject[0];
	public Transform currentMark;
	public float interval = 1f;

	public void UpdateDot(int count, int currentIndex)
	{
		for (int i = 0; i < dots.Length; i++)
		{
			dots[i].SetActive(i < count);
			dots[i].transform.localPosition = new Vector3((i - (count - 1) * 0.5f) * interval, 0f, 0f);
		}
		if (currentIndex < dots.Length)
		{
			currentMark.localPosition = dots[currentIndex].transform.localPosition;
		}
	}
}
