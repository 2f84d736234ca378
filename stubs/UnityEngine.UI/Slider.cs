// Stand-in for Unity UI's Slider: holds its value; no dragging and no change event.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		[SerializeField]
		float m_Value;

		public float value
		{
			get => m_Value;
			set => m_Value = value;
		}
	}
}
