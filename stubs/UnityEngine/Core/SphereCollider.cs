// Stand-in for Unity's SphereCollider: a sphere of `radius` world units around the object's position.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		[SerializeField]
		float m_Radius = 0.5f;

		public float radius
		{
			get => m_Radius;
			set => m_Radius = value;
		}

		internal override float Radius => m_Radius;
	}
}
