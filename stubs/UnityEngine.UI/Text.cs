// Stand-in for Unity UI's Text: holds the string it would draw; the host's screen command reads it.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		[SerializeField]
		string m_Text = "";

		public string text
		{
			get => m_Text;
			set => m_Text = value;
		}
	}
}
