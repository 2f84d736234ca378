// Stand-in for Unity UI's Button: no pointer input; onClick runs its listeners when invoked.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField]
		bool m_Interactable = true;
		// Listeners added at run time are not copied by Instantiate, as in Unity.
		ButtonClickedEvent m_OnClick;

		public bool interactable
		{
			get => m_Interactable;
			set => m_Interactable = value;
		}

		public ButtonClickedEvent onClick => m_OnClick ??= new ButtonClickedEvent();
	}
}
