// Stand-in for Unity's RectTransform: a Transform with a rectangle; anchoredPosition is the local x/y.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		[SerializeField]
		Vector2 m_SizeDelta;
		[SerializeField]
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f), m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get => new Vector2(m_LocalPosition.x, m_LocalPosition.y);
			set => m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z);
		}

		public Vector2 sizeDelta
		{
			get => m_SizeDelta;
			set => m_SizeDelta = value;
		}

		public Vector2 anchorMin
		{
			get => m_AnchorMin;
			set => m_AnchorMin = value;
		}

		public Vector2 anchorMax
		{
			get => m_AnchorMax;
			set => m_AnchorMax = value;
		}

		public Vector2 pivot
		{
			get => m_Pivot;
			set => m_Pivot = value;
		}
	}
}
