// Stand-in for PlayMaker's ActionCategory enum.
namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		ScriptControl
	}
}
