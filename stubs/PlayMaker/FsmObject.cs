// Stand-in for PlayMaker's FsmObject variable.
using System;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmObject
	{
	}
}
