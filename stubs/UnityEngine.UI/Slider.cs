// Stand-in for Unity UI's Slider: holds its value; no dragging. A new value calls onValueChanged's listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public class SliderEvent : UnityEvent<float>
		{
		}

		[SerializeField]
		float m_Value;
		// Listeners added at run time are not copied by Instantiate, as in Unity.
		SliderEvent m_OnValueChanged;

		public float value
		{
			get => m_Value;
			set
			{
				if (m_Value == value)
					return;
				m_Value = value;
				onValueChanged.Invoke(value);
			}
		}

		public SliderEvent onValueChanged => m_OnValueChanged ??= new SliderEvent();
	}
}
