// Stand-in for Unity's SpriteRenderer: holds the sprite and tint colour it would draw.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		[SerializeField]
		Sprite m_Sprite;
		[SerializeField]
		Color m_Color = Color.white;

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
	}
}
