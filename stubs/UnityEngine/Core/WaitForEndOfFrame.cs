// Stand-in for Unity's WaitForEndOfFrame: resumes the coroutine after this frame's work.
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
