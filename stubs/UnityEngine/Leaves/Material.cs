// Stand-in for Unity's Material: an empty asset reference; nothing is shaded.
namespace UnityEngine
{
	public class Material : Object
	{
	}
}
