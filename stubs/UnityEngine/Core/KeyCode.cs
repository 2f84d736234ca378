// Stand-in for Unity's KeyCode: only the keys the game reads (Escape is the Android back key).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
