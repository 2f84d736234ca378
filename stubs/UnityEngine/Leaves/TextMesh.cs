// Stand-in for Unity's TextMesh: holds the text and colour it would draw; the host's screen command reads text.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		[SerializeField]
		string m_Text = "";
		[SerializeField]
		Color m_Color = Color.white;

		public string text
		{
			get => m_Text;
			set => m_Text = value;
		}

		public Color color
		{
			get => m_Color;
			set => m_Color = value;
		}
	}
}
