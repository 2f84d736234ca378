// Stand-in for Unity's RectTransform: a Transform with a rectangle; anchoredPosition is the local x/y.
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		[SerializeField]
		Vector2 m_SizeDelta;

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
	}
}
