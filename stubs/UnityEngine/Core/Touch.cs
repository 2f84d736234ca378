// Stand-in for Unity's Touch: a finger's screen position in pixels.
namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}
}
