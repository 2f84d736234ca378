// Stand-in for PlayMaker's FsmState: a named state with its actions and outgoing event transitions.
using System;
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public class FsmState
	{
		public string Name;
		public List<FsmStateAction> Actions = new List<FsmStateAction>();
		public List<FsmTransition> Transitions = new List<FsmTransition>();

		// Builder: adds a transition and returns the state for chaining.
		public FsmState AddTransition(string eventName, string toState)
		{
			Transitions.Add(new FsmTransition { EventName = eventName, ToState = toState });
			return this;
		}
	}
}
