// Stand-in for Unity's AsyncOperation: a scene load finished by a later Host.Frame.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation { get; set; } = true;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}
}
