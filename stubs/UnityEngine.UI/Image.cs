// Stand-in for Unity UI's Image: holds sprite, tint and fill amount; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		[SerializeField]
		Sprite m_Sprite;
		[SerializeField]
		Color m_Color = Color.white;
		[SerializeField]
		float m_FillAmount = 1f;

		public Sprite sprite
		{
			get => m_Sprite;
			set => m_Sprite = value;
		}

		public Color color
		{
			get => m_Color;
			set => m_Color = value;
		}

		// Kept in 0..1, as in Unity.
		public float fillAmount
		{
			get => m_FillAmount;
			set => m_FillAmount = Mathf.Clamp01(value);
		}
	}
}
