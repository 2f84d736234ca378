// Stand-in for Unity's Sprite: an art-less asset with a name and bounds (art is not shipped).
namespace UnityEngine
{
	public class Sprite : Object
	{
		Bounds m_Bounds;

		Sprite()
		{
		}

		public Bounds bounds => m_Bounds;

		// A blank placeholder one world unit square (100 pixels at 100 pixels per unit), named after its path.
		internal static Sprite Blank(string name)
		{
			return new Sprite { name = name, m_Bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f)) };
		}
	}
}
