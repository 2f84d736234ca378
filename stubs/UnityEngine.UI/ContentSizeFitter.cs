// Stand-in for Unity UI's ContentSizeFitter: no layout runs; only its enabled flag matters to the scripts.
namespace UnityEngine.UI
{
	public class ContentSizeFitter : Behaviour
	{
	}
}
