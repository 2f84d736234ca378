// Stand-in for Unity's Touch: a finger and its screen position in pixels.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }
	}
}
