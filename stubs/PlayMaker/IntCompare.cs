// Stand-in for PlayMaker's CallMethod (with a stored result) and IntCompare actions: calls the method as DataCall
// does, then sends lessEvent when its int result is below limit, else otherEvent.
using System;

namespace HutongGames.PlayMaker.Actions
{
	[Serializable]
	public class IntCompare : DataCall
	{
		public int limit;
		public string lessEvent;
		public string otherEvent;

		public IntCompare()
		{
		}

		public IntCompare(string target, string member, int limit, string lessEvent, string otherEvent, params string[] args) : base(target, member, args)
		{
			this.limit = limit;
			this.lessEvent = lessEvent;
			this.otherEvent = otherEvent;
		}

		public override void OnEnter()
		{
			int result = System.Convert.ToInt32(Run());
			Finish();
			Fsm.Event(result < limit ? lessEvent : otherEvent);
		}
	}
}
