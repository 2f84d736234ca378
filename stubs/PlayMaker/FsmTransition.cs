// Stand-in for PlayMaker's FsmTransition: an event name and the name of the state it leads to.
using System;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmTransition
	{
		public string EventName;
		public string ToState;
	}
}
