// Stand-in for Unity's Collider: no physics world; Host.Frame tests trigger contacts as spheres.
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField]
		bool m_IsTrigger;
		[SerializeField]
		bool m_Enabled = true;

		public bool isTrigger
		{
			get => m_IsTrigger;
			set => m_IsTrigger = value;
		}

		public bool enabled
		{
			get => m_Enabled;
			set => m_Enabled = value;
		}

		internal virtual float Radius => 0f;
	}
}
