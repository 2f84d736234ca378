// Stand-in for Unity's RuntimePlatform: the players the game tells apart.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		IPhonePlayer = 8,
		Android = 11
	}
}
