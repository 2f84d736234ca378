// Stand-in for Unity's RaycastHit: what a ray hit (never filled, as Physics.Raycast finds nothing).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}
}
